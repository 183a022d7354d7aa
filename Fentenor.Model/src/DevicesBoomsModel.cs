/*
 * Keeps the list of configured booms and the index of the active one, and answers queries about
 * the active boom with fallbacks when none is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentenor.Enums;

namespace Fentenor.Model
{
    [Serializable]
    public class DevicesBoomsModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 2;
        public List<BoomDevice> BoomDeviceList = new List<BoomDevice>();
        public int CurrentBoomIndex = -1;

        public DevicesBoomsModel()
        {
        }
        
        public bool HasBoom()
        {

            // CurrentBoomIndex is not compared with Count here, so it must stay below the list
            // size for ActiveBoom's indexing to succeed.
            if (BoomDeviceList == null || BoomDeviceList.Count <= 0 || CurrentBoomIndex < 0)
                return false;
            return true;
        }
        public BoomDevice ActiveBoom()
        {
            if (!HasBoom())
                return null;
            return BoomDeviceList[CurrentBoomIndex];
        }


        public E_FalconBoomValveCircuitSetting ActiveBoomCircuitSetting()
        {
            if (!HasBoom())
                return E_FalconBoomValveCircuitSetting.NoFalconValveControl;
            return ActiveBoom().FalconBoomValveCircuitSetting;
        }
    }
}
