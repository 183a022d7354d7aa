namespace Fentenor.Enums
{
    // Agricultural vendor authorization dealing with hazardous materials.  Basically, only an authorized vendor may use the TL/TD and HT boom.
    public enum E_VendorAuthorizeStatus
    {
        /// <summary>
        /// Authorize is 0, so a default-initialised value reads as authorized.
        /// </summary>
        Authorize  = 0,
        NotAuthorized ,
    }
}
