// log4net reads its settings from log4net.config beside the program.
[assembly: log4net.Config.XmlConfigurator(ConfigFile = "log4net.config")]
