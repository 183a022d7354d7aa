// Stand-in for Prism 6 Prism.Logging (not served here): the logger contract the bootstrapper
// and the shell's NLog logger use, with Prism's categories and priorities.
namespace Prism.Logging
{
    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }

    public enum Category
    {
        Debug,
        Exception,
        Info,
        Warn
    }

    public enum Priority
    {
        None = 0,
        Medium,
        Low
    }
}
