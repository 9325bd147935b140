using System;
using System.Windows.Forms;
using TanksDesk.Properties;

namespace TanksDesk
{
	static class Program
	{
		/// <summary>
		/// Главная точка входа для приложения.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Form1 is the main window; closing it ends the message loop and the program.
			Application.Run(new Form1());
		}
	}
}
