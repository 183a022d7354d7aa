/*
 * Confirmed aliases Ackd (2) and None aliases NotSent (0).
 */
namespace Fentenor.Enums {
	public enum E_ConfigSentStatus {
		NotSent = 0,
		SentButNotAckd = 1,
		Ackd = 2,
		Confirmed = Ackd,
		None = NotSent,
	}
}
