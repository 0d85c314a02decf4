/*
 * Turns a process name into an IProcess by resolving the type IxreNex.WF.ExecuteProcess.{name} in
 * the running assembly and instantiating it, e.g. "Exit" becomes IxreNex.WF.ExecuteProcess.Exit.
 */
using System;
using System.Reflection;
using IxreNex.WF.Interfaces;

namespace IxreNex.WF.ExecuteProcess
{
    public class ProcessFactory
    {
        private const string strnamespace = "IxreNex.WF.ExecuteProcess";

        public static IProcess CreateInstance(string process)
        {
            IProcess instance;
            // An unknown name, a type without a public parameterless constructor, or a type that
            // does not implement IProcess all end in the catch and yield null.
            try
            {
                instance = (IProcess)Activator.CreateInstance(Assembly.GetExecutingAssembly().GetType(string.Format("{0}.{1}", strnamespace, process)));
            }
            catch
            {
                instance = null;
            }
            return instance;
        }

        public static IProcess CreateInstance(string process, object parameters)
        {
            IProcess instance;
            // With null parameters this falls back to the parameterless overload; otherwise the
            // single object is passed as the only constructor argument.
            if (parameters != null)
            {
                try
                {
                    Type processType = Assembly.GetExecutingAssembly().GetType(string.Format("{0}.{1}", strnamespace, process));
                    instance = (IProcess)Activator.CreateInstance(processType, new object[] { parameters });
                }
                catch
                {
                    instance = null;
                }
            }
            else
            {
                instance = ProcessFactory.CreateInstance(process);
            }
            return instance;
        }
    }
}
