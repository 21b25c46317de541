// Stand-in for System.Management (WMI), which is a Windows service and which Mono leaves
// unimplemented. It holds only the members that PortDetails calls, and answers the one query it
// asks: the running processes of a given name, and the user that owns each, read from /proc and
// /etc/passwd.
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace System.Management
{
    public class ObjectQuery
    {
        internal readonly string queryString;

        public ObjectQuery(string queryString)
        {
            this.queryString = queryString;
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private const string ProcessByName = "Select * From Win32_Process where Name='";
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ObjectQuery query)
        {
            this.query = query;
        }

        /// <summary>
        /// Answers "Select * From Win32_Process where Name='name.exe'", with backslashes and single
        /// quotes escaped by a backslash, with one object per running process of that name.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            string text = query.queryString;
            if (!text.StartsWith(ProcessByName) || !text.EndsWith("'"))
                throw new NotSupportedException(text);
            StringBuilder name = new StringBuilder();
            for (int i = ProcessByName.Length; i < text.Length - 1; i++)
            {
                if (text[i] == '\\')
                    i++;
                name.Append(text[i]);
            }
            string processName = name.ToString();
            if (processName.EndsWith(".exe"))
                processName = processName.Substring(0, processName.Length - 4);
            Process[] processes = Process.GetProcessesByName(processName);
            ManagementObject[] found = new ManagementObject[processes.Length];
            for (int i = 0; i < processes.Length; i++)
                found[i] = new ManagementObject(processes[i].Id);
            return new ManagementObjectCollection(found);
        }

        /// <summary>
        /// The stand-in holds no WMI connection, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly ManagementObject[] objects;

        internal ManagementObjectCollection(ManagementObject[] objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        /// <summary>
        /// Nothing to release: the objects are plain process ids.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        private readonly int processId;

        internal ManagementObject(int processId)
        {
            this.processId = processId;
        }

        /// <summary>
        /// Runs Win32_Process's GetOwner: args[0] gets the owning user's name and args[1] the
        /// machine name, and 0 is returned. A process that can't be read, or whose user has no
        /// name, returns 8 (unknown failure) and fills nothing.
        /// </summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            if (methodName != "GetOwner")
                throw new NotSupportedException(methodName);
            try
            {
                string uid = null;
                foreach (string line in File.ReadAllLines("/proc/" + processId + "/status"))
                {
                    if (line.StartsWith("Uid:"))
                        uid = line.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries)[1];
                }
                foreach (string line in File.ReadAllLines("/etc/passwd"))
                {
                    string[] fields = line.Split(':');
                    if (fields.Length > 2 && fields[2] == uid)
                    {
                        args[0] = fields[0];
                        args[1] = Environment.MachineName;
                        return 0u;
                    }
                }
            }
            catch (IOException)
            {
            }
            return 8u;
        }
    }
}
