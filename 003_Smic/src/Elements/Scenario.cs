using System;
using System.Collections ;


namespace Smic.Elements
{
	/// <summary>
	/// Summary description for Scenario.
	/// </summary>
	public class Scenario
	{
		private ArrayList _eventList;
		private float _probability = 1;

		
		/// <summary>
		/// Crée une instance de Scenario
		/// </summary>
		/// <param name="eventList"> liste des événements individuels du scénario </param>
		public Scenario(ArrayList eventList)
		{
			_eventList = eventList;
		}

		///<summary> 
		///Affiche l'état reflété par l'instance Scenario à la console. 
		///</summary>
		///<remarks>
		///Format de la sortie : une série de booléens dont la valeur est 1 si l'événement est réalisé 
		///et 0 sinon.
		///</remarks>
		public string PrintScenario()
		{
			string res="";
			for(int i=0; i < _eventList.Count ; i++)
			{
				res+= ((Event)_eventList[i]).IsRealized ? "1" : "0";
			}
			System.Console.WriteLine(res);
			return res;
		}
		/// Retourne une chaîne représentant l'état reflété par l'instance Scenario.
		public string NameScenario()
		{
			string res="";
			for(int i=0; i < _eventList.Count ; i++)
			{
				res+= ((Event)_eventList[i]).IsRealized ? "1" : "0";
				}
			return res;
		}

		#region Accesseurs
		/// Retourne la probabilité du scénario.
		public float Probability
		{
			get
			{
				return _probability;
			}
		}
		/// Retourne une collection contenant les événements participants au scénario.
		public System.Collections.ArrayList EventList
		{
			get
			{
				return _eventList;
			}
		}
		#endregion
	}
}
