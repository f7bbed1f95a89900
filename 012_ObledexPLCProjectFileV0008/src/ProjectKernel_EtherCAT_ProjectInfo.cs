/*
 * Models an EtherCAT network (one master, a list of slave devices and a protocol) and the module
 * info that wraps it in a standalone project. Loading takes the version string and the JSON
 * separately: the current version is deserialized directly, while an older numeric version is
 * loaded by the previous format's loader and then mapped into this type by the shared mapper.
 * Serialization and the slave ESI list read straight from the network's state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AutoMapper;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Language;
using Obledex.PLC.ProjectFile.V0006;
using V0007 = Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// EtherCAT 獨立專案 Json
    /// </summary>
    public sealed class ProjectEcatModuleInfo
    {
        public string DeviceName { get; set; }

        public string ProdCode { get; set; }

        public string FirmwareVersion { get; set; }

        /// <summary>
        /// Each module carries its own network, so a project with several modules holds several
        /// networks.
        /// </summary>
        public ProjectEcatNetwork EcatNetwork { get; set; }
    }

    /// <summary>
    /// Ecat1.3B
    /// </summary>
    public class ProjectEcatNetwork
    {
        /// <summary>
        /// Keeps the given id; the parameterless form leaves Id as Guid.Empty. Both forms create a
        /// master and an empty slave list.
        /// </summary>
        public ProjectEcatNetwork(Guid networkId)
        {
            Id = networkId;
            Master = new ProjectNodeInfo_ECAT_Master();
            Slaves = new List<ProjectNodeInfo_ECAT_Device>();
        }

        public ProjectEcatNetwork()
        {
            Master = new ProjectNodeInfo_ECAT_Master();
            Slaves = new List<ProjectNodeInfo_ECAT_Device>();
        }

        /// <summary>
        /// The decive's Id/directory Id/parent Id .
        /// </summary>
        public Guid Id { get; set; }

        public ProjectNodeInfo_ECAT_Master Master { get; set; }

        public List<ProjectNodeInfo_ECAT_Device> Slaves { get; set; }

        public ProtocolType Protocol { get; set; }

        /// <summary>
        /// ver is the version the JSON was written with. If the current version string is "0008",
        /// then "0008" deserializes directly, "0007" or even "8" parses to a number not above 8 and
        /// goes through conversion, and "0009" or "abc" gives FileTooNew.
        /// </summary>
        public static MyResult<ProjectEcatNetwork> LoadProjectEcatNetwork(string ver, string json)
        {
            try
            {
                var currentFileVer = int.Parse(ProjectStructure.PROJECT_FILE_VERSION, System.Globalization.NumberStyles.Integer);
                ProjectEcatNetwork structure;
                if (ver != ProjectStructure.PROJECT_FILE_VERSION)
                {
                    // Both a failed parse and a higher number end here, so a non-numeric version
                    // is also reported as too new.
                    if (!int.TryParse(ver, out int fromVer) || fromVer > currentFileVer)
                    {
                        return MyResult<ProjectEcatNetwork>.Failure(Message.FileTooNew);
                    }

                    // V0007 is an alias for the V0006 namespace, so the older loader and network
                    // type come from there.
                    var loadV0007Result = V0007.ProjectEcatNetwork.LoadProjectEcatNetwork(ver, json);

                    if (!loadV0007Result.Result)
                    {
                        // Errors from the older loader or from mapping are passed on with their
                        // own message.
                        return MyResult<ProjectEcatNetwork>.Failure(loadV0007Result.ErrorMessage);
                    }

                    var result = GetEcatNetworkV0007(loadV0007Result.ReturnValue);
                    if (!result.Result)
                    {
                        return MyResult<ProjectEcatNetwork>.Failure(result.ErrorMessage);
                    }

                    structure = result.ReturnValue;
                }
                else
                {
                    structure = json.DeserializeObject<ProjectEcatNetwork>();
                }

                return MyResult<ProjectEcatNetwork>.OK(structure);
            }
            catch (Exception e)
            {
                return MyResult<ProjectEcatNetwork>.Failure(Message.UnknownError);
            }
        }

        /// <summary>
        /// Returns plain JSON with no gzip or encryption, unlike the standalone project save, or
        /// null if serializing throws.
        /// </summary>
        public string GetSerializeProjectString()
        {
            try
            {
                return this.SerializeObject(true);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// For <seealso cref="Device"/> write ESI action only.
        /// </summary>
        public List<(uint VendorId, uint ProductCode, uint RevisionNo, string Name)> GetSlavesNodeEsiInfoList()
        {
            // One tuple per slave in list order, taking vendor id, product code and revision from
            // ProjectInformation and the name from UserDefinedName; an empty Slaves gives an empty
            // list.
            var list = new List<(uint VendorId, uint ProductCode, uint RevisionNo, string Name)>();
            foreach (var b in Slaves)
            {
                list.Add((b.ProjectInformation.VendorId, b.ProjectInformation.ProductCode, b.ProjectInformation.RevisionNo, b.UserDefinedName));
            }

            return list;
        }

        /// <summary>
        /// Convert 
        /// </summary>
        /// <param name="structureV0007">ProjectEcatNetwork V0007</param>
        /// <returns>MyResult.</returns>
        private static MyResult<ProjectEcatNetwork> GetEcatNetworkV0007(V0007.ProjectEcatNetwork structureV0007)
        {
            // AutoMapper builds the new network from the older one through
            // ProjectStructure.Mapper. The result is always wrapped in OK, so a mapping failure
            // shows up as an exception, which the loader's catch turns into UnknownError.
            return MyResult<ProjectEcatNetwork>.OK(ProjectStructure.Mapper.Map<ProjectEcatNetwork>(structureV0007));
        }
    }
}
