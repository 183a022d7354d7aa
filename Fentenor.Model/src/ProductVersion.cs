/*
 * Describes installable products: each ProductVersion is keyed by ProductName and carries a
 * version string, an install file name, the file bytes and a modification time, with AccessId kept
 * out of the database mapping. ProductVersionList groups these under a company name and is itself
 * unmapped, and FalconContainer pairs a name with a version.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    [Serializable]
    public class ProductVersion
    {
        [System.ComponentModel.DataAnnotations.Key]
        public string ProductName { get; set; }//name of the application

        public string Version { get; set; }

        public string InstallName { get; set; }//name of installation file

        public byte[] InstallData { get; set; }

        public DateTime LastModified { get; set; }

        [NotMapped]
        public Guid AccessId { get; set; } = Guid.Empty;
    }

    [Serializable,NotMapped]
    public class ProductVersionList
    {
        public string CompanyName { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can add entries without a null check.
        /// </summary>
        public List<ProductVersion> ProductVersions { get; set; } = new List<ProductVersion>();

    }

    [Serializable]
    public class FalconContainer
    {
        public string Version { get; set; }
        public string ContainerName { get; set; }

    }
}
