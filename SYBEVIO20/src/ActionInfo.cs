/*
 * Holds the data describing one alarm action: its alarm configuration, its alarm sound, a text
 * description of the alarm type, and the device detail OID of the linked video. Each value sits in
 * a private field exposed through a plain get/set property, with no validation.
 */
using System.Net.Sockets;
using System.Windows.Forms;

using AxWISVIEWERLib;

using UniBasic;
using UniXML;
using TelvanorDB;

namespace SYBEVIO2._0
{
    public class ActionInfo
    {
        public TelvanorDB.AlarmConfig AlarmConfig
        {
            get
            {
             return this.alarmConfig;
            }
            set
            {
             this.alarmConfig = value;
            }
        }
        /// <summary>
        /// Both alarm objects are created with the instance, so their getters return an object
        /// until a caller assigns null.
        /// </summary>
        TelvanorDB.AlarmConfig alarmConfig = new AlarmConfig();
        TelvanorDB.AlarmSound alarmSound = new AlarmSound();
        public TelvanorDB.AlarmSound AlarmSound
        {
            get
            {
                return this.alarmSound;
            }
            set
            {
                this.alarmSound = value;
            }
        }
        string alarmTypeDesc = "";
        public string AlarmTypeDesc
        {
            get
            {
                return this.alarmTypeDesc;
            }
            set
            {
                this.alarmTypeDesc = value;
            }
        }
         int deviceDetailOIDofVideo;//the rStreamDeviceDetail OID linked to this information
        /// <summary>
        /// Unset, this reads 0.
        /// </summary>
        public int DeviceDetailOIDofVideo
        {
            get
            {
                return this.deviceDetailOIDofVideo;
            }
            set
            {
                this.deviceDetailOIDofVideo = value;
            }
        }
    }
}
