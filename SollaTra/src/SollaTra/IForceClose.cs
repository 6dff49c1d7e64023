namespace SollaTra
{
    /// <summary>
    /// A window that the main window closes on disconnect without the questions its own close
    /// would ask.
    /// </summary>
    public interface IForceClose
    {
        void ForceClose();
    }
}
