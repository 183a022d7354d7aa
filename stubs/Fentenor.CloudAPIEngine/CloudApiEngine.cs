// Stand-in for the maker's cloud client Fentenor.CloudAPIEngine.CloudApiEngine (the maker's cloud
// service is not part of this tree), with the members 014 calls (MainControlService.LegacyIFMessagesAndAdvanced/.ProfileSyncAndSoftwareUpdate,
// FalconDataService.LogDataQueries). It is a plain stand-in for the service:
// - VerifyPINToFentenorCloud is a licence check and always refuses;
// - setup profiles are stored per unit in a local folder and read back from it;
// - the external-aircraft list of a company is read from that folder, and is empty when there is none.
// The folder is "CloudStandIn" under the log folder the engine is given:
//   CloudStandIn/SetupProfiles/<unit id>.json       (list of SetupProfile)
//   CloudStandIn/ExternalAircraft/<company id>.json (list of ExternalAircraft)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fentenor.Model;
using Newtonsoft.Json;

namespace Fentenor.CloudAPIEngine
{
    public class CloudApiEngine
    {
        private readonly string _storePath;

        /// <summary>The stand-in has no server; baseUrl is not used.</summary>
        public CloudApiEngine(string baseUrl, string logPath)
        {
            _storePath = Path.Combine(logPath ?? string.Empty, "CloudStandIn");
        }

        /// <summary>The PIN authorises the unit on the cloud, a licence check: the stand-in always refuses.</summary>
        public bool VerifyPINToFentenorCloud(Guid unitId, string pin)
        {
            return false;
        }

        /// <summary>
        /// Stores the unit's setup profiles. With OverwriteCloudData the stored list is replaced,
        /// otherwise profiles not stored yet (by Id) are added.
        /// </summary>
        public bool SyncSetupProfiles(SetupProfileSet setupProfileSet)
        {
            var file = StoreFile("SetupProfiles", setupProfileSet.UnitId);
            var profiles = setupProfileSet.OverwriteCloudData ? new List<SetupProfile>() : ReadList<SetupProfile>(file);
            profiles.AddRange(setupProfileSet.SetupProfileList.Where(p => !profiles.Any(s => s.Id.Equals(p.Id))));

            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonConvert.SerializeObject(profiles, Formatting.Indented));
            return true;
        }

        public List<SetupProfile> GetUnitSetupProfileList(Guid unitId)
        {
            return ReadList<SetupProfile>(StoreFile("SetupProfiles", unitId));
        }

        public List<ExternalAircraft> GetExternalAircraftList(Guid companyId)
        {
            return ReadList<ExternalAircraft>(StoreFile("ExternalAircraft", companyId));
        }

        private string StoreFile(string folder, Guid id)
        {
            return Path.Combine(_storePath, folder, id + ".json");
        }

        private static List<T> ReadList<T>(string file)
        {
            if (!File.Exists(file))
            {
                return new List<T>();
            }
            return JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(file)) ?? new List<T>();
        }
    }
}
