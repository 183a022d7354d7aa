/*
 * Explicit values that do not follow rank: Low (3) is numerically above Highest (2).
 */
namespace Fentenor.Enums {
	public enum E_DataUploadPriority {
		Standard = 0,
		High = 1,
		Highest = 2,
		Low = 3,
		DoNotUpload = 4,
	}
}
