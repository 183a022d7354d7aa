/*
 * Carries three integer sizes, for airplane, spray and swath, each starting at 1 so an instance
 * made without assignments already holds usable values.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using System.IO.Ports;
using Fentenor.Enums;

namespace Fentenor.Model
{
    /// <summary>
    /// CalculatedSizes
    /// </summary>
    public class CalculatedSizes
    {
        public int AirplaneSize { get; set; } = 1;

        public int SpraySize { get; set; } = 1;

        public int SwathSize { get; set; } = 1;
    }

}   // end of namespace Fentenor.Model
