using System;
using System.Windows.Forms;
using SelsaLin;

namespace SelsaLinExample {
  /// <summary>
  /// PHPService against the service at the address given: registers a user, asks for data,
  /// changes the password, then asks with the old password, and prints every event.
  /// PHPService's timer needs a message loop, which Main runs until the four answers are in.
  /// </summary>
  static class Program {
    static int answers;

    [STAThread]
    static void Main(string[] args) {
      PHPService svc = new PHPService();
      svc.Url = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/";
      svc.ResponseData += (s, e) => Print("ResponseData: " + string.Join(" | ", e.strL));
      svc.Regist += (s, e) => Print("Regist: " + (e.Error ? e.ErrorString : "OK"));
      svc.ChangePass += (s, e) => Print("ChangePass: " + (e.Error ? e.ErrorString : "OK"));
      svc.ErrorResp += (s, e) => {
        Print("ErrorResp: " + e.Answer + ": " + e.ErrorString);
        if (e.Answer == PHPService.ErrorAnswer.ErrorConnect)
          Application.Exit();
      };

      string pass = PHPService.GetMD5("secret");
      svc.RequestRegistration("demo", pass);
      svc.Login = "demo";
      svc.md5Pass = pass;
      svc.RequestData(PHPService.GetPostParam("name", "demo") + PHPService.GetPostParam("note", "a~b & c+d"));
      svc.RequestChangePass(PHPService.GetMD5("secret2"));
      svc.RequestData(PHPService.GetPostParam("name", "old password"));
      Application.Run();
      svc.Dispose();
    }

    static void Print(string s) {
      Console.WriteLine(s);
      if (++answers == 4)
        Application.Exit();
    }
  }
}
