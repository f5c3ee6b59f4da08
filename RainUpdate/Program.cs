/*
 * Starts the updater window and hands it up to three command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace Rain
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Arguments are positional: culture name, user id, then Office version; any missing
            // one is passed as an empty string.
            Application.Run(new RainClassroomUpdateForm(args.Length == 0 ? string.Empty : args[0], args.Length <= 1 ? string.Empty : args[1], args.Length <= 2 ? string.Empty : args[2]));
        }
    }
}
