namespace Fentenor.Enums {
	/// <summary>
	/// Undetermined is 0, so a state that was never set asks for the IF2/3 ID check to run again.
	/// </summary>
	public enum E_DifferentIF2_3State {
		Undetermined = 0,				//Used to signal we think we need to redo IF2/3 ID in Product Self Test ---  this includes a new IF2/3 coming in, combo of IF2/3 initializing +Ack'd current config, etc
		Same = 1,						//No IF2/3 connected, or configuration came back exactly as expected for this job with last connected IF2/3
		NeverConnectedToIF2_3 = 2,		//This is a special case that we use with data migration where it was impossible to get the data
		DifferentFromLastIF2_3 = 3,		//Ask the user what to do... where they can Accept (resets diff), Skip/Ignore (I want to use this one anyway -> resets diff), or Verify - goes to rcm job configure ap/dry gate/dry metered where user can decide what to do
		SelectingOption = 4,			//This is a state holder during the process of deciding how to handle this -- last seen, no longer control ... just don't use in business logic
	}
}
