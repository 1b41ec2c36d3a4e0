/*
 * Entry point: runs MidelioService under the Windows service control manager.
 */
using System.ServiceProcess;

namespace NorteNix
{
    static class Program
    {
        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new NorteNix.Service.MidelioService() });
        }
    }
}
