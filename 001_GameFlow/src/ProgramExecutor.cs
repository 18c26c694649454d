/*
 * Provides a static entry point that forwards program execution requests to whichever
 * IProgramExecutorProxy has been assigned to proxy. Without a proxy, every call does nothing,
 * isPlaying is false and runningProgram is null.
 */
namespace GameFlow
{
    public class ProgramExecutor
    {
        public static IProgramExecutorProxy proxy;

        public static void ExecuteProgram(Program program, bool yields = true, bool logElapsedTime = true)
        {
            if(proxy != null)
            {
                proxy.ExecuteProgram(program, yields, logElapsedTime);
            }
        }

        public static void StopExecution()
        {
            if(proxy != null)
            {
                proxy.StopExecution();
            }
        }

        public static bool isPlaying
        { 
            get
            {
                return proxy != null && proxy.IsPlaying();
            }
        }

        public static Program runningProgram
        { 
            get
            {
                return proxy == null ? null : proxy.GetRunningProgram();
            }
        }
    }
}
