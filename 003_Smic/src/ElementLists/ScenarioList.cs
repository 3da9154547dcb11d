using System.Collections;
using System.Windows.Forms;
using Smic.Elements;

namespace Smic.ElementLists
{
	/// <summary>
	/// Description résumée de ScenarioList.
	/// </summary>
	public class ScenarioList :  CollectionBase
	{      
		public ScenarioList()
		{
		}
		public  Scenario Get(int index)
		{ 
			// Throws if the index is out of range, because the list indexer does.
			return this[index];
 		}
		public Scenario this[int index]
		{
			get { return (Scenario) List[index]; }
			set { List[index] = value; }
		}
		/// <summary>
		/// Acces par le nom
		/// </summary>
		/// <param name="label"></param>
		/// <returns></returns>
		public int this[string label]
		{
			get
			{
				for (int i=0; i<Count; i++)
				{
					if (this[i].NameScenario() == label) return i;
				}
				return (-1);
			}
		}
	}
}
