/*
 * Starts one SqlServer.dll process per test collection on a free loopback port with a fresh temp
 * data directory, and waits for it to report that it is listening. It then points ClsPub.AppPath,
 * the current directory and the HXErp.ini connection sections at that temp directory and server.
 * Tests in the "db" collection share this instance, and Dispose kills the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Pub_Class;
using Xunit;

namespace HXErp.Tests
{
    /// <summary>
    /// 每次测试运行启动一个 SQL Server 替身（新的数据目录、空闲端口），并把 HXErp.ini 指向它
    /// </summary>
    public class DbFixture : IDisposable
    {
        /// <summary>
        /// Repo root: the first ancestor of the output directory that holds a db folder; static and
        /// set by the constructor.
        /// </summary>
        public static string Root;
        public string Server;
        private readonly Process oProc;

        public DbFixture()
        {
            Root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(Root, "db"))) Root = Path.GetDirectoryName(Root.TrimEnd('/'));
            // Binding to port 0 lets the OS pick a free port; the listener is stopped so the child
            // process can bind that port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int iPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string sTmp = Path.Combine(Path.GetTempPath(), "hxerp-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(sTmp, "data"));
            string sDll = Path.Combine(Root, "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll");
            oProc = Process.Start(new ProcessStartInfo("dotnet", "\"" + sDll + "\" " + iPort + " \"" + Path.Combine(sTmp, "data") + "\" \"" + Path.Combine(Root, "db") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string sLine;
            // Blocks until a stdout line contains "listening"; null means the output ended before
            // that.
            while ((sLine = oProc.StandardOutput.ReadLine()) != null && !sLine.Contains("listening")) { }
            if (sLine == null) throw new Exception("SQL Server 替身没有启动");
            // host,port is the SQL Server connection-string form for a non-default port.
            Server = "127.0.0.1," + iPort;
            ClsPub.AppPath = sTmp;
            Environment.CurrentDirectory = sTmp;    //程序从放设置的目录运行（登录后 AppPath 取当前目录）
            foreach (string sSection in new[] { "Erp", "K3Erp", "K32Erp" })
            {
                ClsIni.WriteIni(sSection, "Server", Server, sTmp + "/HXErp.ini");
                ClsIni.WriteIni(sSection, "UserName", "sa", sTmp + "/HXErp.ini");
                ClsIni.WriteIni(sSection, "PassWord", "sa", sTmp + "/HXErp.ini");
                // K3Erp points at database K3, while Erp and K32Erp point at HXErp.
                ClsIni.WriteIni(sSection, "DataBase", sSection == "K3Erp" ? "K3" : "HXErp", sTmp + "/HXErp.ini");
            }
        }

        public void Dispose()
        {
            // Exceptions are ignored, for example when the process has already exited.
            try { oProc.Kill(); } catch (Exception) { }
        }
    }

    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<DbFixture>
    {
    }
}
