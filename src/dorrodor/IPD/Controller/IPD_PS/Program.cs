/*
 * Starts a console host that initializes the SOA framework from the "soa" configuration section
 * and then runs SurMatSubController.AddSurplusMaterial once, with a plate whose number may come
 * from the first command-line argument. Startup goes in order: services are loaded from the
 * executable's folder, then the optional objects are built, the registry starts, the optional
 * schedule starts, every loaded protocol starts and the configured app services start. The timer
 * Tm is shared with the controller call, and its TimeOut handler repeats that call with a null
 * plate. GetPlate wraps the service lookup and logs any error it throws.
 */
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Service.IPD_PS;
using log4net;
using SOA.Config;
using SOA.Objects;
using SOA.Registry;
using SOA.Schedule;
using SOA.Service;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Timers;

namespace dorrodor.IPD.Controller.IPD_PS
{
    class Program
    {        
        static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static ConfigHandler config;
        /// <summary>
        /// Shared with the controller, which receives it on every call; each tick logs its
        /// Interval.
        /// </summary>
        private static System.Timers.Timer Tm = new System.Timers.Timer(15000);//十五秒调用一次
        private static ServiceFactory serviceFactory = new ServiceFactory();
        private static SurMatSubService SerSurMatSubService = new SurMatSubService();        
        /// <summary>
        /// Only configured objects that resolve to IAppService end up here, in configuration order.
        /// </summary>
        private static List<IAppService> appServiceContainer = new List<IAppService>();

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        static void Main(string[] args)
        {
            //获取当前进程
            Process currentProcess = Process.GetCurrentProcess();
            Console.WriteLine(currentProcess.MainWindowTitle);
            //获取当前控制台句柄
            IntPtr currentProcess_H = currentProcess.MainWindowHandle;
            if (currentProcess_H != IntPtr.Zero)
            {
                // A command value of 1 asks Win32 to show the window in its normal size and
                // position; with no console window the handle is zero and this is skipped.
                ShowWindow(currentProcess_H, 1);
            }

            logger.InfoFormat("验证授权...");

            DateTime b = DateTime.Now;
            logger.InfoFormat("SOA ServiceHost initializing");

            /*  Initialize SOA Framework start */
            config = (ConfigHandler)ConfigurationManager.GetSection("soa");
            //1.加载服务层
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // Protocols are read from ServiceRepository.protocols later, so this load must run
            // before the protocol loop.
            ServiceRepository.LoadServices(baseDirectory);
            //2.加载对象层
            if (config.Objects.ElementInformation.IsPresent == true)
            {
                ObjectContainer oc = new ObjectContainer(config);
            }
            //加载注册层
            ServiceRegistry.Initialize(config);
            ServiceRegistry.Start();
            //加载计划任务
            if (config.Schedule.ElementInformation.IsPresent == true)
            {
                ScheduleService.Initialize(config);
                ScheduleService.Start();
            } 
            // Protocols start only after the registry and any schedule are running.
            foreach (Protocol protocol in ServiceRepository.protocols.Values)
            {
                protocol.Start();
            }
            if (config.AppServiceConfigCollection.ElementInformation.IsPresent == true)
            {
                foreach (AppServiceConfigElement service in config.AppServiceConfigCollection)
                {
                    // The "as" cast yields null for objects that do not implement IAppService, and
                    // those references are dropped.
                    IAppService appService = ObjectContainer.GetObject(service.ObjectReference) as IAppService;
                    if (appService != null)
                    {
                        appServiceContainer.Add(appService);
                    }
                }
            }
            // Services are started only after every reference has been resolved.
            foreach (IAppService appService in appServiceContainer)
            {
                appService.Start();
                logger.InfoFormat("Startup up service '{0}'", appService.ToString());
            }
            /*  Initialize SOA Framework end */  

            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledException);

            logger.InfoFormat("SOA ServiceHost startuped");

            GP_PLATE temp = new GP_PLATE();

            // With no arguments, PLATE_NO keeps the default of a new GP_PLATE.
            if(args.Length != 0)
            {
                temp.PLATE_NO = args[0];
            }
            // Exit code 0 is kept unless the call reports a code other than "1" (exit 1) or
            // throws (exit 2), and the thrown exception is not logged.
            Environment.ExitCode = 0;
            try
            {
                // The run restarts the timer when it ends, and each tick runs it again.
                Tm.Elapsed += new ElapsedEventHandler(TimeOut);
                // The handler is attached before this call, so a timer started during the call
                // already runs TimeOut.
                if (SurMatSubController.AddSurplusMaterial(temp, Tm).code != "1")
                {
                    Environment.ExitCode = 1;
                }
            }catch(Exception e)
            {
                Environment.ExitCode = 2;
            }                        
        }

        private static void UnhandledException(object sender,UnhandledExceptionEventArgs e)
        {
            // This only logs; it does not stop the runtime from ending the process.
            logger.ErrorFormat("SOA ServiceHost unhandle exception: {0}", e.ExceptionObject);
        }


        public static void TimeOut(object source, ElapsedEventArgs e)
        {
            try
            {
                string strWhere = string.Empty;
                #region 执行动作

                logger.Info("Timer周期：" + Tm.Interval);
                logger.Info("当前时间：" + System.DateTime.Now.ToString());                
                // Passes null instead of a plate, so ticks never reuse the command-line plate
                // number.
                SurMatSubController.AddSurplusMaterial(null,Tm);                
                #endregion


            }
            catch(Exception ex)
            {
                // Any failure is logged here, so the exception does not leave this handler.
                logger.Error("******错误信息：" + ex.ToString());
            }
        }

        public static GP_PLATE GetPlate(string strWhere)
        {
            GP_PLATE plate = new GP_PLATE();

            try
            {
                // If the service throws, the method returns the empty GP_PLATE built above rather
                // than null.
                plate = SerSurMatSubService.GetPlate(strWhere);                
            }
            catch (Exception e)
            {
                logger.Error("GetPlate 报错 : ", e);
            }

            return plate;

        }
        

        
    }
}
