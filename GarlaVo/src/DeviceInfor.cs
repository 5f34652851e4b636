/*
 * Holds one device's name, number, visibility and online flag, along with its ordered list of
 * ChanelInfor entries and a nested DeviceNameInfor that mirrors the name and number. Setters push
 * values downward: DeviceName is copied into MyDeviceNameInfor.Name, and DeviceNo is copied into
 * each current channel and into MyDeviceNameInfor.Index. The add and remove methods set each
 * channel's ChanelNo to its position in the list. The class is marked Serializable.
 */
using System;
using System.Collections.Generic;

namespace GarlaVo
{
    [Serializable]
    public class DeviceInfor
    {
        /// <summary>
        /// Read only through GetOnline; SetOnline and SetOnlineAll write it.
        /// </summary>
        private bool online;
        private int deviceNo;
        private String deviceName;

        public DeviceInfor()
        {
            // This runs first in every constructor, so the DeviceName and DeviceNo setters always
            // find the list and MyDeviceNameInfor already created.
            this.ChanelInforList = new List<ChanelInfor>();
            this.Visible        = true;
            this.MyDeviceNameInfor = new DeviceNameInfor();
        }

        public DeviceInfor(String Name)
            : this()
        {
            this.DeviceName = Name;
            this.MyDeviceNameInfor.Name = Name;
        }

        public DeviceInfor(String Name, List<ChanelInfor> chanelInforList)
            : this()
        {
            this.DeviceName = Name;
            this.MyDeviceNameInfor.Name = this.DeviceName;
            // The caller's list object is stored by reference and its channels are renumbered 0 to
            // Count-1, but their DeviceNo is left unchanged here.
            this.ChanelInforList = chanelInforList;

            for (int i = 0; i < ChanelInforList.Count; i++)
            {
                ChanelInforList[i].ChanelNo = i;
            }
         
        }

        public DeviceNameInfor MyDeviceNameInfor { get; set; }

        public List<ChanelInfor> ChanelInforList { get; set; }

        public String DeviceName
        {
            get
            {
                return this.deviceName;
            }
            set
            {
                this.deviceName = value;
                this.MyDeviceNameInfor.Name = value;
            }
        }

        public int DeviceNo
        {
            get
            {
                return this.deviceNo;
            }
            set
            {
                this.deviceNo = value;

                // Only channels already in the list get the new number; channels added later copy
                // deviceNo in AddChanel.
                foreach (ChanelInfor chanelInfor in this.ChanelInforList)
                {
                    chanelInfor.DeviceNo = value;
                }

                this.MyDeviceNameInfor.Index = this.deviceNo;
            }
        }

        public bool Visible { get; set; }

        /// <summary>
        /// Only false is passed down to the channels; true marks just the device online and leaves
        /// each channel as it was, unlike SetOnlineAll.
        /// </summary>
        public void SetOnline(bool online)
        {
            this.online = online;
            if (!this.online)
            {
                foreach (ChanelInfor chanelInfor in this.ChanelInforList)
                {
                    chanelInfor.SetOnline(this.online);
                }
            }
        }

        public bool GetOnline()
        {         
            return this.online;
        }

        public void SetOnlineAll(bool online)
        { 
            this.online = online;
            foreach (ChanelInfor chanelInfor in this.ChanelInforList)
            {
                chanelInfor.SetOnline(online);
            }
        }

        public void AddChanel(String chanelName)
        {
            ChanelInfor info = new ChanelInfor();
            info.ChanelName = chanelName;
            // If the public list setter was given null, the new channel is dropped without an
            // error.
            if (this.ChanelInforList != null)
            {
                // The new channel gets the current count as its number; with 3 channels it becomes
                // number 3, its index after Add.
                info.ChanelNo = this.ChanelInforList.Count;
                info.DeviceNo = this.deviceNo;
                this.ChanelInforList.Add(info);
            }
        }

        public void AddChanel(String chanelName, String chanelUnit)
        {
            ChanelInfor info = new ChanelInfor();
            info.ChanelName = chanelName;            
            info.Unit = chanelUnit;
            if (this.ChanelInforList != null)
            {
                info.ChanelNo = this.ChanelInforList.Count;
                info.DeviceNo = this.deviceNo;
                this.ChanelInforList.Add(info);
            }
        }

        public void AddChanel(ChanelInfor chanelInfor)
        {        
            if (this.ChanelInforList != null)
            {
                chanelInfor.ChanelNo = this.ChanelInforList.Count;
                chanelInfor.DeviceNo = this.deviceNo;
                this.ChanelInforList.Add(chanelInfor);
            }
        }

        public void RemoveChanelAt(int index)
        {
            // An out-of-range index is ignored. After a removal the rest are renumbered, so
            // removing index 1 from channels 0, 1, 2 leaves channels 0 and 1.
            if (index < this.ChanelInforList.Count && index >= 0)
            {
                this.ChanelInforList.RemoveAt(index);
                for (int i = 0; i < this.ChanelInforList.Count; i++)
                {
                    this.ChanelInforList[i].ChanelNo = i;
                }
            }
        }

        public void RemoveRange(int index, int count)
        {
            // With 5 channels, index 3 and count 2 removes the last two (3 + 2 <= 5); a count of
            // 3, a count of 0 or a negative index does nothing.
            if (index + count <= this.ChanelInforList.Count && index >= 0 && count > 0)
            {
                this.ChanelInforList.RemoveRange(index, count);
                for (int i = 0; i < this.ChanelInforList.Count; i++)
                {
                    this.ChanelInforList[i].ChanelNo = i;
                }
            }
        }

        /// <summary>
        /// Nothing else is reset, so the next AddChanel gets ChanelNo 0.
        /// </summary>
        public void ClearChanel()
        {
            this.ChanelInforList.Clear();
        }

        public List<String> ChanelNameList()
        {
            List<String> mChanelNameList = new List<string>();
            foreach (ChanelInfor chanelInfor in this.ChanelInforList)
            {
                mChanelNameList.Add(chanelInfor.ChanelName);
            }

            return mChanelNameList;
        }

        /// <summary>
        /// Names come in list order but skip hidden channels, so when any channel is hidden a
        /// position in this list differs from ChanelNo.
        /// </summary>
        public List<String> ChanelNameDispList()
        {
            List<String> mChanelNameList = new List<string>();
            foreach (ChanelInfor chanelInfor in this.ChanelInforList)
            {
                if (chanelInfor.Visible == true)
                {
                    mChanelNameList.Add(chanelInfor.ChanelName);
                }
            }

            return mChanelNameList;
        }
            
        /// <summary>
        /// Sets every channel's state without changing the device's own online flag.
        /// </summary>
        public void setOnlineAllchanel(bool online)
        {
            foreach (ChanelInfor chanelInfor in this.ChanelInforList)
            {
                chanelInfor.SetOnline(online);
            }
        }

        /// <summary>
        /// Pairs a device name with an index; the DeviceName and DeviceNo setters keep it in step,
        /// and Self returns this same instance.
        /// </summary>
        public class DeviceNameInfor
        {
            private String nameValue;
            private int index;

            public DeviceNameInfor(): base()
            {
            }

            public DeviceNameInfor(String name)
                : this()
            {
                this.nameValue = name;
            }

            public String Name
            {
                get
                {
                    return this.nameValue;
                }
                set
                {
                    this.nameValue = value;
                }
            }

            public int Index
            {
                get
                {
                    return this.index;
                }
                set
                {
                    this.index = value;
                }
            }

            public DeviceNameInfor Self
            {
                get
                {
                    return this;
                }
            }

        }
    }
}
