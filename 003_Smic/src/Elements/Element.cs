/*
 * Abstract base for project elements. It holds a short label, a long label and a description, and
 * subclasses supply the XML, cloning and array conversion. For Word export, a one-line summary is
 * written first and the detail lines follow it.
 */
using System;
using System.Xml;

namespace Smic.Elements
{
	public abstract class Element
		:ICloneable
	{
		protected string	_shortLabel;
		protected string	_longLabel;
		protected string	_description;
	#region General
		public Element()
		{
			_shortLabel		= "";
			_longLabel		= "";
			_description	= "";
		}
		/// <summary>
		/// The fields are assigned directly, so building an element does not flag the project as
		/// changed, unlike the property setters.
		/// </summary>
		public Element(string shortLabel, string longLabel, string description)
		{
			this._shortLabel	= shortLabel;
			this._longLabel		= longLabel;
			_description		= description;
		}
	#endregion// General

	#region XML Load & Save
		public abstract XmlNode ToXML();
		public abstract void FromXML(XmlNode rootNnode);
		public abstract object Clone();
		public abstract string[] ToArray();
	#endregion

	#region MSWord Export
		// render this Element in the Word Editor
		public virtual void ToWordSimple(WordDocumentEditor.DocumentEditor wordEditor)
		{
			wordEditor.WriteLn(_longLabel + " (" + _shortLabel + ")");
		}
		/// <summary>
		/// The heading style is applied before the one-line summary and the block style before the
		/// detail lines. A null style skips that SetTextStyle call.
		/// </summary>
		public void ToWordDetailed(WordDocumentEditor.DocumentEditor wordEditor, string heading, string blockText, bool displayEmpty)
		{
			if (heading != null)
				wordEditor.SetTextStyle(heading);
			ToWordSimple(wordEditor);
			if (blockText != null)
				wordEditor.SetTextStyle(blockText);
			ToWordDetailed(wordEditor, displayEmpty);
		}
		protected virtual void ToWordDetailed(WordDocumentEditor.DocumentEditor wordEditor, bool displayEmpty)
		{
			if (displayEmpty || _description != string.Empty)
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Element.Description") + " : " + _description);
		}
	#endregion

	#region Properties
		// accessors
		public string ShortLabel
		{ 
			get{ 
				return _shortLabel;
			}
			set{
				// Project.HasChanged is set only when the new value differs, so assigning the same
				// text leaves the project flagged as before.
				if(_shortLabel != value){
					_shortLabel = value;
					Project.HasChanged = true;
				}
			}
		}
		public string LongLabel
		{ 
			get{ 
				return _longLabel;
			}
			set{
				if(_longLabel != value){
					_longLabel = value;
					Project.HasChanged = true;
				}
			}
		}
		public string Description
		{ 
			get{ 
				return _description;
			}
			set{
				if(_description != value){
					_description = value;
					Project.HasChanged = true;
				}
			}
		}
	#endregion // Properties
	}
}
