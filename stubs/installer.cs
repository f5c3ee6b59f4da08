// Stand-in for the real installer, which is not rebuilt here: it only records the arguments it was
// started with, one line a run, in a file beside itself (<exe>.args).
using System.IO;
using System.Reflection;

static class Installer
{
    static void Main(string[] args)
    {
        File.AppendAllText(Assembly.GetEntryAssembly().Location + ".args", string.Join(" ", args) + "\n");
    }
}
