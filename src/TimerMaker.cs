using System.Threading;

namespace Solar
{
    /// <summary>
    /// Holds a recurring timer so that it can be stopped later.
    /// </summary>
    public class TimerMaker
    {
        public Timer Clock { get; set; }

        public void Terminate()
        {
            Clock?.Dispose();
            Clock = null;
        }
    }
}
