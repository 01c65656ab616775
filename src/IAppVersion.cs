namespace GestAIDMobile
{
    public interface IAppVersion
    {
        /// <summary>
        /// The application's version code, as a plain integer string.
        /// </summary>
        string GetVersionNumber();
    }
}
