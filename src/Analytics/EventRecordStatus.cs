/*
 * Lists the possible outcomes of recording an analytics event, from failure to delayed logging.
 */
namespace Analytics {
	public enum EventRecordStatus {
		Failed,
		Recorded,
		UniqueCountExceeded,
		ParamsCountExceeded,
		LogCountExceeded,
		LoggingDelayed
	}
}
