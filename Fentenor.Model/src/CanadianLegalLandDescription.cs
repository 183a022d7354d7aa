/*
 * Holds a Canadian legal land location as quarter, section, township, range and meridian values,
 * plus province, county and a latitude and longitude. Setting Latitude or Longitude also sets the
 * matching radian value through TrackingData.DegreeToRadian, which keeps degrees and radians in
 * step. SetResults and Copy both assign through those setters. ToString joins the five location
 * names into one quarter and section-township-range-meridian string.
 */
using Fentenor.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
	[Serializable]
	public class CanadianLegalLandDescription
	{
	    public CanadianLegalLandDescription()
        {

        }

        /// <summary>
        /// The arguments come quarter first but are stored in their named properties. Province,
        /// county and the coordinates keep their defaults until SetResults or direct assignment.
        /// </summary>
        public CanadianLegalLandDescription(E_CLLD_Quarter pQ, E_CLLD_Section pS, E_CLLD_Township pT, E_CLLD_Range pR, E_CLLD_Meridian pM)
        {
            Quarter = pQ;
            Section = pS;
            Township = pT;
            Range = pR;
            Meridian = pM;
        }

        /// <summary>
        /// Every instance gets a fresh Guid, including each one made by Copy.
        /// </summary>
        [Key]
        public Guid Id { get; set; } = Guid.NewGuid();

		[Index("IDX_CanadianLegalLandDescription_Meridian")]
		public E_CLLD_Meridian Meridian { get; set; }
		[Index("IDX_CanadianLegalLandDescription_Range")]
		public E_CLLD_Range Range { get; set; }
		[Index("IDX_CanadianLegalLandDescription_Township")]
		public E_CLLD_Township Township { get; set; }
		[Index("IDX_CanadianLegalLandDescription_Section")]
		public E_CLLD_Section Section { get; set; }
		[Index("IDX_CanadianLegalLandDescription_Quarter")]
		public E_CLLD_Quarter Quarter { get; set; }

		[Index("IDX_CanadianLegalLandDescription_Provice")]
		public E_CLLD_Province Province { get; set; }

		/// <summary>
		/// These backing fields are written only by the Latitude and Longitude setters, so the
		/// radian properties always follow them.
		/// </summary>
		private double mLatitude;
		private double mLongitude;

		[StringLength(256)]
		public string County { get; set; }

		public void SetResults(double pLat, double pLon, E_CLLD_Province pProvince)
		{
			this.Latitude = pLat;
			this.Longitude = pLon;
			this.Province = pProvince;
		}


		public double Latitude
		{
			get { return mLatitude; }
			set
			{
				mLatitude = value;
				LatitudeRadian = TrackingData.DegreeToRadian(value);
			}
		}

		/// <summary>
		/// The setter is private, so only the Latitude setter changes this value. It is not a
		/// database column.
		/// </summary>
		[NotMapped]
		public double LatitudeRadian { get; private set; }

		public double Longitude
		{
			get { return mLongitude; }
			set
			{
				mLongitude = value;
				LongitudeRadian = TrackingData.DegreeToRadian(value);
			}
		}

		[NotMapped]
		public double LongitudeRadian { get; private set; }

		/// <summary>
		/// ONLY USE THIS METHOD WHEN YOU ARE CLEARING THE TRACKING DATA OBJECT
		/// </summary>
		public static CanadianLegalLandDescription Copy(CanadianLegalLandDescription source)
		{
			// Id is not copied, so the result keeps its own new Guid. Its radian values are
			// recomputed through the Latitude and Longitude setters.
			CanadianLegalLandDescription result = new CanadianLegalLandDescription();

			result.Quarter = source.Quarter;
			result.Section = source.Section;
			result.Township = source.Township;
			result.Range = source.Range;
			result.Meridian = source.Meridian;
			result.Latitude = source.Latitude;
			result.Longitude = source.Longitude;
			result.Province = source.Province;
            result.County = source.County;
            return result;
		}

		public override string ToString()
		{
			// The quarter name comes first with a space, then the other four names joined by
			// hyphens.
			return string.Format("{0} {1}-{2}-{3}-{4}", Quarter.ToName(), Section.ToName(), Township.ToName(), Range.ToName(), Meridian.ToName());
		}
	}
}
