using System.Collections ;


namespace Smic.Elements
{
	/// <summary>
	/// Summary description for Variable.
	/// </summary>
	public class Variable
	{
		private ArrayList _eventList;


		/// <summary>
		/// Crée un instance de Variable. 
		/// Cette classe représente une variable d'un problème de Bayes utilisé lors du passage à un arbre de Bayes.
		/// </summary>
		/// <param name="eventList"> liste des événements qui seront utilisés pour la création d'une probabilité ou d'un état à l'intérieur de la variable </param>
		public Variable(ArrayList eventList)
		{
			_eventList = eventList;
		}


		
		#region Accesseurs
		/// Défini la collection contenant les événements.
		public System.Collections.ArrayList EventList
		{
			set
			{
				_eventList = value;
			}
			get
			{
				return _eventList;
			}
		}
		#endregion
	}
}
