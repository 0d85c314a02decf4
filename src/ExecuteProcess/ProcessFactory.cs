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
            object obj;
            IProcess type;
            try
            {
                obj = Activator.CreateInstance(Assembly.GetExecutingAssembly().GetType(string.Format("{0}.{1}", strnamespace, process)));
                type = (IProcess)obj;
            }
            catch
            {
                type = null;
            }
            return type;
        }

        public static IProcess CreateInstance(string process, object parameters)
        {
            IProcess type;
            if (parameters != null)
            {
                try
                {
                    Type executingAssembly = Assembly.GetExecutingAssembly().GetType(string.Format("{0}.{1}", strnamespace, process));
                    object[] objArray = new object[1];
                    objArray[0] = parameters;
                    object obj = Activator.CreateInstance(executingAssembly, objArray);
                    type = (IProcess)obj;
                }
                catch
                {
                    type = null;
                }
            }
            else
            {
                type = ProcessFactory.CreateInstance(process);
            }
            return type;
        }
    }
}
