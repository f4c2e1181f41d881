using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;

namespace Updater
{
    class Program
    {
        static void Main(string[] args)
        {
            foreach (Process process in Process.GetProcessesByName("BingoEXV.Win"))
            {
                process.Kill();
            }
            var banner = @" /$$$$$$$  /$$                                     /$$$$$$$$ /$$   /$$ /$$    /$$
| $$__  $$|__/                                    | $$_____/| $$  / $$| $$   | $$
| $$  \ $$ /$$ /$$$$$$$   /$$$$$$   /$$$$$$       | $$      |  $$/ $$/| $$   | $$
| $$$$$$$ | $$| $$__  $$ /$$__  $$ /$$__  $$      | $$$$$    \  $$$$/ |  $$ / $$/
| $$__  $$| $$| $$  \ $$| $$  \ $$| $$  \ $$      | $$__/     >$$  $$  \  $$ $$/ 
| $$  \ $$| $$| $$  | $$| $$  | $$| $$  | $$      | $$       /$$/\  $$  \  $$$/  
| $$$$$$$/| $$| $$  | $$|  $$$$$$$|  $$$$$$/      | $$$$$$$$| $$  \ $$   \  $/   
|_______/ |__/|__/  |__/ \____  $$ \______/       |________/|__/  |__/    \_/    
                         /$$  \ $$                                               
                        |  $$$$$$/                                               
                         \______/                                                ";
            Console.WriteLine(banner);
            Thread.Sleep(1000);
            var url = args.Length > 0 ? args[0] : "https://raw.githubusercontent.com/example-user/bingoexv/master/";
            Console.WriteLine("Bat dau thuc hien tai file tu: " + url);
            Console.WriteLine("-------------------------------");
            var files = new[] {
                "BingoEXV.Win.exe",
                "BingoEXV.Module.Win.dll",
                "BingoEXV.Win.exe.config",
                "MELNERAUtilities.dll",
                "Main.Module.dll",
                "Model.xafml",
                "ModelAssembly.dll",
                "ModulesVersionInfo"
            };
            foreach (var item in files)
            {
                var currentPath = Environment.CurrentDirectory;
                var fileSource = currentPath + string.Format(@"\{0}", item);
                if (File.Exists(fileSource)) { File.Delete(fileSource); }
                var path = url + item;
                try
                {
                    Console.WriteLine("Bat dau tai file " + item);
                    Uri uri = new Uri(path);
                    var client = new WebClient();
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = System.Net
                                                                 .SecurityProtocolType.Tls12;
                    client.Headers.Add("User-Agent", "Mozilla/5.0 (Windows NT 6.1; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/46.0.2490.33 Safari/537.36");
                    client.DownloadFile(uri, currentPath + string.Format(@"\{0}", item));
                    Console.WriteLine("Hoan thanh tai file: " + item);
                    Console.WriteLine("-------------------------------");
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Phat sinh loi: " + ex);
                    Console.WriteLine(ex);
                    Console.ReadKey();
                }
            }
            Thread.Sleep(3000);
            Process.Start("BingoEXV.Win.exe");
        }
    }
}
