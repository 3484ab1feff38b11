using System.Threading;

namespace Apex.Utilities
{
    /// <summary>
    /// <see cref="IThreadFactory" /> is used to abstract the thread creation process.
    /// </summary>
    public interface IThreadFactory
    {
        /// <summary>
        /// Creates a new thread using the argument <paramref name="proc"/> as the procedure for the thread.
        /// </summary>
        /// <param name="name">The name to assign the thread, if possible.</param>
        /// <param name="proc">The procedure the thread should execute when invoked.</param>
        /// <returns>A thread.</returns>
        Thread CreateThread(string name, ParameterizedThreadStart proc);
    }
}
