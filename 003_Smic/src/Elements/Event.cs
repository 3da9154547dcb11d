namespace Smic.Elements
{
	/// <summary>
	/// One hypothesis inside a scenario, either realized or not.
	/// </summary>
	public class Event
	{
		// hypothese de l'evenement
		Hypothesis _hypothesis;
		private bool _isRealized;

		/// <param name="hyp">hypothese de l'evenement</param>
		/// <param name="isRealized">true si hypothese realisee</param>
		public Event(Hypothesis hyp, bool isRealized)
		{
			_hypothesis= hyp;
			_isRealized= isRealized;
		}


		/// <summary>
		/// The argument is used, not the stored flag: "1" for realized, "0" otherwise.
		/// </summary>
		public string GetHypothesisIndexString(bool isRealized)
		{
			if(isRealized){
				return "1";
			}else{
				return "0";
			}
		}

		public bool IsRealized
		{
			get{ 
				return _isRealized;
			}
			set{ 
				_isRealized= value;
			}
		}        
	}
}
