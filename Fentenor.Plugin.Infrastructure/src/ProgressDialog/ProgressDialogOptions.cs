namespace Fentenor.Plugin.Infrastructure.ProgressDialog
{
    /// <summary>
    /// How the progress window looks; the callers set its title.
    /// </summary>
    public class ProgressDialogOptions
    {
        public string WindowTitle { get; set; }
    }
}
