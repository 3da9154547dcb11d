using System.Xml;
using Smic.DataAccess;
using WordDocumentEditor;
namespace Smic.Elements
{
	/// <summary>
	/// Classe représentant un utilisateur d'éliciter. Étant donné que cette classe hérite de Element, elle possède deux attributs qui sont utilisées comme champs de texte composant le label, un identificateur de type "int" unique et une documentation de type "string".
	/// </summary>
	public class User : Element
	{
		private string _email, _telephone, _adress, _company, _profession, _role;

		/// <summary>
		/// Constructeur par défaut de la classe User.
		/// </summary>
		public User()
			: base()
		{
			_email ="";
			_adress = "";
			_company = "";
			_telephone ="";
			_profession = "";
			_role = "";
		}
		/// <summary>
		/// Constructeur de la classe utilisateur qui prends deux "string" comme paramètres pour initialiser le label de l'utilisateur.
		/// </summary>
		/// <param name="firstName"> Prenom de l'utilisateur </param>
		/// <param name="lastName"> Nom de l'utilisateur </param>
		public User(string firstName, string lastName, string eMail, string telephone, string adress, string company, string profession, string role,
			string description )
			:base(firstName, lastName, description)
		{
			_email = eMail;
			_telephone =telephone;
			_adress = adress;
			_company = company;
			_profession = profession;
			_role = role;
		}
		/// <summary>
		/// Méthode en charge de générer la partie du fichier XML concernant l'utilisateur renvoie un XmlNode contenant les informations de l'utilisateur en XML.
		/// </summary>
		/// <returns> Une instance XmlNode contenant les informations de l'utilisateur en XML </returns>
		public override XmlNode ToXML()
		{
			// Each element name must match the one FromXML tests for, including the "adress"
			// spelling; renaming either side silently drops the field when reading.
			XmlNode userNode = XMLData.Instance.MarkupCreate("user");
			XMLData.Instance.XmlNodeAppend(userNode, "firstname", _shortLabel);
			XMLData.Instance.XmlNodeAppend(userNode, "lastname", _longLabel);
			XMLData.Instance.XmlNodeAppend(userNode, "email", _email);
			XMLData.Instance.XmlNodeAppend(userNode, "telephone", _telephone);
			XMLData.Instance.XmlNodeAppend(userNode, "adress", _adress);
			XMLData.Instance.XmlNodeAppend(userNode, "company", _company);
			XMLData.Instance.XmlNodeAppend(userNode, "profession", _profession);
			XMLData.Instance.XmlNodeAppend(userNode, "role", _role);

			XMLData.Instance.XmlNodeAppend(userNode, "comment", _description);
			return userNode;
		}
		/// <summary>
		/// Méthode en charge du transfert des info contenus dans le fichier XML vers le champ corespondant de l'objet Utilisateur.
		/// </summary>
		/// <param name="rootNode"> Noeud contenant les informations XML </param>
		public override void FromXML(XmlNode rootNode)
		{
			// Fields with no matching child element keep their current values, which are empty
			// strings after the default constructor.
			if(rootNode == null) return;
			foreach(XmlNode nd in rootNode.ChildNodes)
				if(nd.Name == "firstname")
					_shortLabel = nd.InnerText;
				else if (nd.Name == "lastname")
					_longLabel = nd.InnerText;
				else if (nd.Name == "email")
					_email = nd.InnerText;
				else if (nd.Name == "telephone")
					_telephone = nd.InnerText;
				else if (nd.Name == "adress")
					_adress = nd.InnerText;
				else if(nd.Name =="company")
					_company = nd.InnerText;
				else if(nd.Name =="profession")
					_profession = nd.InnerText;
				else if(nd.Name == "role")
					_role = nd.InnerText;
				else if(nd.Name == "comment")
					_description = nd.InnerText;
		}
        /// <summary>
        /// Méthode générique de clonage.
        /// </summary>
        /// <returns> Utilisateur cloné ayant les mêmes information que notre utilisateur actuel. </returns>
        public override object Clone()
        {
            return new User(_shortLabel, _longLabel, _email,_telephone,_adress,_company ,_profession,
							 _role, _description); 
        }
        /// <summary>
        /// Order: last name, first name, role, profession, company, address, telephone, email,
        /// comment. Callers index by position, so changing the order moves columns.
        /// </summary>
        public override string[] ToArray()
        {
            string[] arr = {
                _longLabel,
                _shortLabel,
					  Role,
					  Profession,
					  Company,
					  Adress,
					  Telephone,
					  EMail,
					  _description
			};
            return arr;
		}
		/// <summary>
		/// Writes one "label : value" line per field. Empty values are skipped unless displayEmpty
		/// is true; a null field is not equal to "", so it is written.
		/// </summary>
		protected override void ToWordDetailed(WordDocumentEditor.DocumentEditor wordEditor, bool displayEmpty)
		{
			if( displayEmpty || _role != "" )
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("User.Role") + " : " + _role);
			if( displayEmpty || _company != "" )
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("User.Company") + " : " + _company);
			if( displayEmpty || _profession != "" )
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("User.Profession") + " : " + _profession);
			if( displayEmpty || _adress != "" )
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("User.Adress") + " : " + _adress);
			if( displayEmpty || _telephone != "" )
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("User.Phone") + " : " + _telephone);
			if( displayEmpty || _email != "" )
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("User.EMail") + " : " + _email);
			if( displayEmpty || _description != "" )
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("User.Description") + " : " + _description);
		}

		#region Attributs

		public string EMail
		{
			get{return _email;}
			set{_email = value;}
		}

		public string Telephone
		{
			get{return _telephone;}
			set{_telephone = value;}
		}

		public string Adress
		{
			get{return _adress;}
			set{_adress = value;}
		}

		public string Company
		{
			get{return _company;}
			set{_company = value;}
		}

		public string Profession
		{
			get{return _profession;}
			set{_profession = value;}
		}

		public string Role
		{
			get{return _role;}
			set{_role = value;}
		}

		#endregion
	}
}
