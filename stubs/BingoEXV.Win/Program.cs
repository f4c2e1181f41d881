// Stand-in for the main application BingoEXV.Win.exe: writes its process id into BingoEXV.Win.started, then runs until it is ended.
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace BingoEXV.Win
{
    class Program
    {
        static void Main()
        {
            File.WriteAllText("BingoEXV.Win.started", Process.GetCurrentProcess().Id.ToString());
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
