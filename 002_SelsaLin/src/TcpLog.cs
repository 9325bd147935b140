/*
 * Keeps a bounded in-memory list of time-stamped text lines. WriteLog moves each call onto
 * MainCtrl's thread with Invoke before AddLog touches the list, and GetLog returns the entries as
 * a new array.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelsaLin {
  class TcpLog {
    public Control MainCtrl;
    int MaxSizeLog = 100;
    List<string> Log = new List<string>();

    delegate void AddLogDelegate(string s);

    public TcpLog(Control MainCtrl) {
      this.MainCtrl = MainCtrl;
    }

    public TcpLog(Control MainCtrl, int MaxSizeLog) {
      this.MainCtrl = MainCtrl;
      this.MaxSizeLog = MaxSizeLog;
    }

    public void WriteLog(string s) {
      // Invoke blocks the calling thread until AddLog has run on the control's thread.
      if (MainCtrl.InvokeRequired) {
        MainCtrl.Invoke(new AddLogDelegate(AddLog), s);
        return;
      }
      AddLog(s);
    }

    void AddLog(string s) {
      DateTime now = DateTime.Now;
      s = now.ToString() +
        '.' + now.Millisecond.ToString("000") +
        " *** " + s;
      Log.Add(s);
      // The oldest entries go, so at most MaxSizeLog entries remain after an add, e.g. 100 for 100.
      while (Log.Count > MaxSizeLog)
        Log.RemoveAt(0);
    }

    public void ClearLog() {
      Log.Clear();
    }

    public string[] GetLog() {
      return Log.ToArray();
    }
  }
}
