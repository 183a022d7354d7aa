/*
 * Adapts Prism's logging calls to NLog by sending each message to the NLog level that matches its
 * Prism category; the priority argument is ignored.
 */
using NLog;
using Prism.Logging;

namespace Fentenor.Plugin.Shell.Logging
{
    public class NLogLogger : ILoggerFacade
    {
        /// <summary>
        /// GetCurrentClassLogger names this logger after the class, so every category is written
        /// under one logger name.
        /// </summary>
        private Logger logger = LogManager.GetCurrentClassLogger();

        public void Log(string message, Category category, Priority priority)
        {
            switch (category)
            {
                // Debug
                case Category.Debug:
                    logger.Debug(message);
                    break;
                // Some exception
                case Category.Exception:
                    logger.Error(message);
                    break;
                // Info
                case Category.Info:
                    logger.Info(message);
                    break;
                // Warning
                case Category.Warn:
                    logger.Warn(message);
                    break;
                // General
                default:
                    // Any category without its own case is logged at Info, the same level as
                    // Category.Info.
                    logger.Info(message);
                    break;
            }
        }
    }
}
