using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using DotNetApiInterface;
using WinGuiV4.DataStore;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// The signed-in user's own GUI data (UserSpecificObjects.UserSpecificData), kept as additional data of the core's device profile:
    /// one-time warnings, the DRM state check, the base folder of new tresors and the unfinished ad-hoc upload/download tasks.
    /// </summary>
    public class UserData
    {
        private const string AdhocTasksName = "gui.adhoctasks";

        private readonly IDeviceProfileTransactions deviceProfile;
        private readonly object adhocLock = new object();

        public UserData(IDeviceProfileTransactions deviceProfile)
        {
            this.deviceProfile = deviceProfile;
        }

        public bool SyncPolicyOffWarningShown
        {
            get { return readBool("gui.syncpolicyoffwarningshown"); }
            set { writeBool("gui.syncpolicyoffwarningshown", value); }
        }

        public bool MoveWarningOkayed
        {
            get { return readBool("gui.movewarningokayed"); }
            set { writeBool("gui.movewarningokayed", value); }
        }

        public bool CopyWarningOkayed
        {
            get { return readBool("gui.copywarningokayed"); }
            set { writeBool("gui.copywarningokayed", value); }
        }

        public bool DrmTurnedOffByUser
        {
            get { return readBool("gui.drmturnedoffbyuser"); }
            set { writeBool("gui.drmturnedoffbyuser", value); }
        }

        public bool DrmStateAlreadyChecked
        {
            get { return readBool("gui.drmstatealreadychecked"); }
            set { writeBool("gui.drmstatealreadychecked", value); }
        }

        public string LastTresorBasePath
        {
            get { return readString("gui.lasttresorbasepath"); }
            set { write("gui.lasttresorbasepath", Encoding.UTF8.GetBytes(value ?? "")); }
        }

        /// <summary>Keeps an unfinished ad-hoc task (an equal one is kept once), so it can be taken up again after a restart.</summary>
        public void SaveTresorAdhocTask(TresorAdHocTask task)
        {
            lock (adhocLock)
            {
                var tasks = readAdhocTasks();
                if (tasks.Contains(task))
                    return;
                tasks.Add(task);
                writeAdhocTasks(tasks);
            }
        }

        public void RemoveAdhocTask(TresorAdHocTask task)
        {
            lock (adhocLock)
            {
                var tasks = readAdhocTasks();
                if (tasks.Remove(task))
                    writeAdhocTasks(tasks);
            }
        }

        private List<TresorAdHocTask> readAdhocTasks()
        {
            var data = deviceProfile.ReadAdditionalData(AdhocTasksName);
            if (data == null || data.Length == 0)
                return new List<TresorAdHocTask>();
            try
            {
                using (var stream = new MemoryStream(data))
                    return (List<TresorAdHocTask>)new XmlSerializer(typeof(List<TresorAdHocTask>)).Deserialize(stream);
            }
            catch (InvalidOperationException)
            {
                return new List<TresorAdHocTask>();
            }
        }

        private void writeAdhocTasks(List<TresorAdHocTask> tasks)
        {
            using (var stream = new MemoryStream())
            {
                new XmlSerializer(typeof(List<TresorAdHocTask>)).Serialize(stream, tasks);
                write(AdhocTasksName, stream.ToArray());
            }
        }

        private bool readBool(string name)
        {
            var data = deviceProfile.ReadAdditionalData(name);
            return data != null && data.Length > 0 && data[0] != 0;
        }

        private void writeBool(string name, bool value)
        {
            write(name, new[] { value ? (byte)1 : (byte)0 });
        }

        private string readString(string name)
        {
            var data = deviceProfile.ReadAdditionalData(name);
            return data == null || data.Length == 0 ? null : Encoding.UTF8.GetString(data);
        }

        private void write(string name, byte[] value)
        {
            deviceProfile.WriteAdditionalData(name, value);
            deviceProfile.SaveAdditionalData();
        }
    }
}
