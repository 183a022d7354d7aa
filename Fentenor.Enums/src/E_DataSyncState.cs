/*
 * Sync states, PendingUpload (0, the default) through Unknown (6).
 */
namespace Fentenor.Enums {
	public enum E_DataSyncState {
		PendingUpload = 0,
		Uploading,
		UploadCompleted,
		Warning,
		LocalDbOnly,
		Error,
		Unknown,
	}
}
