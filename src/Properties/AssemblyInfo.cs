// log4net reads its settings from the program's configuration file (App.config).
[assembly: log4net.Config.XmlConfigurator(Watch = false)]
