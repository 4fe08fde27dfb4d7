using System.ServiceProcess;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Collections;
using System.Configuration.Install;      
using System.ComponentModel;
using System.IO;

namespace LanguageSwitch
{
    public class LanguageSwitchService : System.ServiceProcess.ServiceBase
    {
                        
        public LanguageSwitchService()
        {            
            LanguageSwitchServiceDLL _dll = new LanguageSwitchServiceDLL();
            m_DefaultInstallDir = _dll.GetInstallDir("OpenPCS", "DefaultVersion");
            string dir = _dll.GetLogFilePath("OpenPCS");            
            // The path is joined without a separator, so GetLogFilePath must return a folder
            // ending in one.
            string str = dir + "ServiceLog.txt";
            // Opened in append mode, so entries from earlier runs are kept; the writer stays open
            // for the life of the service.
            m_SWLogFile = System.IO.File.AppendText(str);

            CanPauseAndContinue = true;
            this.CanShutdown = true;
            this.CanStop = true;
            ServiceName = "LanguageSwitchService";
        }

         public static void Main()
        {
            System.ServiceProcess.ServiceBase.Run(new LanguageSwitchService());
        }
         protected override void OnStart(string[] args)
         {
             // Each line is flushed at once so the log shows how far startup got if a later step
             // throws.
             m_SWLogFile.WriteLine("Server: OnStart");
             m_SWLogFile.Flush();

             IDictionary _channelProps = new Hashtable();
             _channelProps["port"] = 8089;
             // The channel accepts connections only from this machine.
             _channelProps["rejectRemoteRequests"] = true;
             BinaryServerFormatterSinkProvider _serverProvider = new BinaryServerFormatterSinkProvider();
             // Low limits which types the binary formatter will deserialize from incoming calls.
             _serverProvider.TypeFilterLevel = TypeFilterLevel.Low;
             TcpChannel _tcpChannel = new TcpChannel(_channelProps, null, _serverProvider);
             m_SWLogFile.WriteLine("Server: OnStart - Channel created");
             m_SWLogFile.Flush();
             ChannelServices.RegisterChannel(_tcpChannel);
             m_SWLogFile.WriteLine("Server: OnStart - Channel registered");
             m_SWLogFile.Flush();
             // Singleton: one LanguageSwitchServiceDLL instance under "myLanguageSwitch" on port
             // 8089 serves every client.
             RemotingConfiguration.RegisterWellKnownServiceType(
                 typeof(LanguageSwitchServiceDLL),
                 "myLanguageSwitch",
                 WellKnownObjectMode.Singleton);

             m_SWLogFile.WriteLine("Server: OnStart - WellKnownServiceTypeEntry registered");
             m_SWLogFile.Flush();
         }

         protected override void OnStop()
         {
             m_SWLogFile.WriteLine("LanguageSwitchService::OnStop");
             m_SWLogFile.Flush();
         }

         private StreamWriter m_SWLogFile;
         private string m_DefaultInstallDir;
         private string m_RegPathRoot;
    }

    [RunInstaller(true)]
    public class LanguageSwitchServiceInstaller : System.Configuration.Install.Installer
    {
        public LanguageSwitchServiceInstaller()
        {
            m_ThisService = new ServiceInstaller();
            m_ThisServiceProcess = new ServiceProcessInstaller();
            // Runs as LocalSystem and starts automatically at boot.
            m_ThisServiceProcess.Account = ServiceAccount.LocalSystem;
            // Must match the ServiceName set in the LanguageSwitchService constructor.
            m_ThisService.ServiceName = "LanguageSwitchService";
            m_ThisService.StartType = ServiceStartMode.Automatic;
            Installers.Add(m_ThisService);
            Installers.Add(m_ThisServiceProcess);
        }

        ServiceInstaller m_ThisService;
        ServiceProcessInstaller m_ThisServiceProcess;
    }
}
