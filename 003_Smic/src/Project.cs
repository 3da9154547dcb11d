/*
 * Holds one open project (its hypotheses, experts, users and abstract), reads and writes it as
 * XML, and drives the calculations and views built on it. After a load, experts are grouped by
 * group name and also gathered into one all-experts group. Every true/false combination of the
 * hypotheses is then listed as a scenario, and results are computed for complete experts and valid
 * groups. Views are tracked in three type-keyed stores: open MDI child forms, observers refreshed
 * through UpdateData and UpdateAll, and adaptator instances created once at construction. One
 * static flag records unsaved changes for all Project instances; the file name, project name and
 * abstract setters raise it, and SaveFile and the file-loading constructor clear it.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;

using Smic.Elements;
using Smic.ElementLists;
using Smic.GraphAdaptators;
using Smic.Style;
using Smic.Dialogs;
using Smic.Dialogs.SortForm;
using Smic.Miscellaneous;
using ExcelDocumentEditor;
using WordDocumentEditor;

namespace Smic {
  public class Project {
    private string _currentFilename;
    private string _projectName;
    private string _abstract;
    private ExpertList _expertList;
    private GroupExperts _allExpertsGroup;
    private DialogExpert _dlgExpert;
    /// <summary>
    /// Static, so it is shared by every Project instance; the HasChanged property exposes it.
    /// </summary>
    private static bool _hasChanged = false;

    /// <summary>
    /// Set by BuildScenarios to 2 raised to the number of hypotheses, or 0 when there are none.
    /// </summary>
    private int _totalScenarios;

    // Startup directory of the application
    private string _startupPath = Application.StartupPath;
    private string _copyright = "\xA9" + " WELVETEC-QUANENIX-PROB-EXPERT";
    private string _template = null;
    /// <summary>
    /// Starts true; LoadFailed returns its negation.
    /// </summary>
    private bool _isValidXML = true;

    private Form _parentForm;

    /// <summary>
    /// Maps a form type's full name (Type.ToString()) to its open form, so WndOpen keeps at most
    /// one form per type.
    /// </summary>
    private Hashtable _wndMap = new Hashtable();
    /// <summary>
    /// Maps a type's full name to the single IObserver registered for it; a later ObservedObjectAdd
    /// for the same type replaces the earlier observer.
    /// </summary>
    private Hashtable _dependancyMap = new Hashtable();
    /// <summary>
    /// Adaptator instances built by GraphAdaptatorsRegister, searched by exact type in
    /// GraphAdaptatorGetByType.
    /// </summary>
    private ArrayList _graphAdaptatorList = new ArrayList();

    private UserList _userList = new UserList();
    private HypothesisList _hypothesisList = new HypothesisList();

    // liste des GraphAdaptator a metre a jour
    private ArrayList _updateAllList = new ArrayList();

    /// <summary>
    /// Maps a group name to its GroupExperts; the all-experts group is kept apart in
    /// _allExpertsGroup and is not stored here.
    /// </summary>
    private Hashtable _groupExpertsHashTable = new Hashtable();

    /// <summary>
    /// Scenario objects rebuilt by BuildScenarios, in the order of its binary counter.
    /// </summary>
    private ArrayList _scenarioList = new ArrayList();

    public Project() { }

    /// <summary>
    /// Builds an empty, unsaved project: the flag is set so the new project counts as changed, and
    /// the view lists and adaptators are prepared.
    /// </summary>
    public Project(Form parentForm) {
      // création du nom du fichier contenant le template
      _template = this._startupPath + Smic.template_name;

      // Going through the Abstract property on the next lines also raises the change flag.
      _currentFilename = "";
      _parentForm = parentForm;
      _hasChanged = true;
      _projectName = "";
      Abstract = "";

      // Initialize the _UpdateAll ArrayList with the Type of the GraphAdaptators
      // It's easier to add a GraphAdaptator or to change the GraphAdaptator structure
      // without browsing a list to access the GraphAdaptator's constructors 

      // type Matrix
      _updateAllList.Add(typeof(GraphAdaptatorDataGridMatrixP));
      // UpdateAll refreshes only the types listed here, and only when an observer is registered
      // for that type; an adaptator type left out of this list is not refreshed by it.
      _updateAllList.Add(typeof(GraphAdaptatorDataGridMatrixPb));
      _updateAllList.Add(typeof(GraphAdaptatorDataGridMatrixPNet));		// reseaux bayesiens
      _updateAllList.Add(typeof(GraphAdaptatorDataGridMatrixPbNet));	// reseaux bayesiens

      // type Probability
      _updateAllList.Add(typeof(GraphAdaptatorDataGridProbaScenarios));
      _updateAllList.Add(typeof(GraphAdaptatorDataGridProbaVector));
      _updateAllList.Add(typeof(GraphAdaptatorDataGridProbaVectorNet));	// reseaux bayesiens

      // type List
      _updateAllList.Add(typeof(GraphAdaptatorExpertList));
      _updateAllList.Add(typeof(GraphAdaptatorHistoBrutProbaCondNR));
      _updateAllList.Add(typeof(GraphAdaptatorHistoBrutProbaCondR));
      _updateAllList.Add(typeof(GraphAdaptatorHistoBrutProbaSimple));
      _updateAllList.Add(typeof(GraphAdaptatorHistoProbaScenarios));
      _updateAllList.Add(typeof(GraphAdaptatorHistoExtremum));
      _updateAllList.Add(typeof(GraphAdaptatorHistoSensibilityAnalysis));
      _updateAllList.Add(typeof(GraphAdaptatorHistoSensibilityAnalysisDep));
      _updateAllList.Add(typeof(GraphAdaptatorHypothesisList));
      _updateAllList.Add(typeof(GraphAdaptatorPlanAFC));
      _updateAllList.Add(typeof(GraphAdaptatorPlanMaxAFC));
      _updateAllList.Add(typeof(GraphAdaptatorRawCondNProbabilitiesCurve));
      _updateAllList.Add(typeof(GraphAdaptatorRawCondProbabilitiesCurve));
      _updateAllList.Add(typeof(GraphAdaptatorRawProbabilitiesCurve));
      _updateAllList.Add(typeof(GraphAdaptatorUserList));

      // Configures the shared GDIListView singleton; its font follows the parent form's font at
      // construction time.
      GDIListView.Instance.Copyright = _copyright;
      GDIListView.Instance.ShowFontSelectionDialog = false;
      GDIListView.Instance.Font = parentForm.Font;
      GDIListView.Instance.Spacing = 2;

      // all GraphAdaptators need the Project class to be constructed
      // so the GraphAdaptator register needs the Project to be constructed
      GraphAdaptatorsRegister();

      // Ensemble des experts
      _allExpertsGroup = new GroupExperts(this, "Ensemble des experts");
      _expertList = new ExpertList(this);
    }

      /// <summary>
      /// Runs the parent-form constructor first, then puts in a fresh ExpertList for LoadFile to
      /// fill. The flag is cleared last because setting FileName inside LoadFile raises it.
      /// </summary>
      public Project(string fileName, Form parentForm) : this(parentForm) {
      _expertList = new ExpertList(this);
      LoadFile(fileName);
      _hasChanged = false;
    }


    #region Scenario

    /// <summary>
    /// Lists every true/false combination of the hypotheses. Scenario j uses the index array
    /// holding j in binary, with the first hypothesis as the most significant digit; index 0 picks
    /// the true event and index 1 the false one. With two hypotheses the order is (T,T), (T,F),
    /// (F,T), (F,T→F,F).
    /// </summary>
    public void BuildScenarios() {
      int i = 0;
      int j = 0;
      Scenario tmpScenario;
      ArrayList tmpEventList;
      // One counter digit per hypothesis, matching the one Variable per hypothesis made by
      // CreateVarList.
      int[] indexVarList = new int[_hypothesisList.Count];

      ArrayList varList = CreateVarList();
      _totalScenarios = GetTotalScenarios();

      if (varList.Count == 0 || _hypothesisList.Count == 0) {
        // No hypothesis left: no scenario either.
        _scenarioList.Clear();
        return;
      }

      _scenarioList.Clear();
      // 01, [..], 11 ordre des event pour les scenarios
      for (j = 0; j < _totalScenarios; j++) {
        // The first scenario uses all zeros (every hypothesis true); each later one adds one to
        // the previous counter.
        if (j == 0) {
          InitIndexVarList(indexVarList);
        }
        else {
          indexVarList = GetIndexVarList(indexVarList);
        }
        i = 0;
        tmpEventList = new ArrayList();
        foreach (Variable actualVar in varList) {
          // indexVarList[i] is 0 or 1 and selects the true or false Event of the i-th variable.
          tmpEventList.Add((Event)actualVar.EventList[indexVarList[i]]);
          i++;
        }
        tmpScenario = new Scenario(tmpEventList);
        _scenarioList.Add(tmpScenario);
      }

    }


    private void InitIndexVarList(int[] indexVarList) {
      for (int i = 0; i < indexVarList.Length; i++) {
        indexVarList[i] = 0;
      }
    }

    /// <summary>
    /// Adds one to a base-2 counter stored most significant digit first and returns a new array,
    /// leaving the input unchanged. If the last digit is 0 it becomes 1; otherwise trailing 1s are
    /// reset to 0 and the first 0 to their left becomes 1. Example: [0,1,1] becomes [1,0,0], and
    /// [1,0] becomes [1,1].
    /// </summary>
    private int[] GetIndexVarList(int[] oldIndexVarList) {
      int[] newIndexVarList = (int[]) oldIndexVarList.Clone();
      if (oldIndexVarList[newIndexVarList.Length - 1] < 1) {
        newIndexVarList[newIndexVarList.Length - 1] = oldIndexVarList[newIndexVarList.Length - 1] + 1;
      }
      else {
        for (int i = newIndexVarList.Length - 1; i >= 0; i--) {
          if (oldIndexVarList[i] == 1) {
            newIndexVarList[i] = 0;
            if (i != 0) {
              if (oldIndexVarList[i - 1] < 1) {
                newIndexVarList[i - 1] = oldIndexVarList[i - 1] + 1;
                return newIndexVarList;
              }
            }
          }
        }
      }
      return newIndexVarList;
    }


    /// <summary>
    /// Makes one Variable per hypothesis, always with its true Event at index 0 and its false Event
    /// at index 1, in hypothesis list order.
    /// </summary>
    private ArrayList CreateVarList() {
      ArrayList varList = new ArrayList();
      Event eventTrue;
      Event eventFalse;
      ArrayList tmpEvent;
      Variable tmpVariable;
      foreach (Hypothesis actualHypothesis in _hypothesisList) {
        eventTrue = new Event(actualHypothesis, true);
        eventFalse = new Event(actualHypothesis, false);
        tmpEvent = new ArrayList();
        tmpEvent.Add(eventTrue);
        tmpEvent.Add(eventFalse);
        tmpVariable = new Variable(tmpEvent);
        varList.Add(tmpVariable);
      }
      return varList;
    }

    /// <summary>
    /// Computes 2^n by repeated doubling, so three hypotheses give 8 scenarios; with no hypotheses
    /// it returns 0.
    /// </summary>
    private int GetTotalScenarios() {
      int tmpTotal;
      if (_hypothesisList.Count != 0) {
        tmpTotal = 1;
        for (int i = 0; i < _hypothesisList.Count; i++)
          tmpTotal *= 2;
      }
      else {
        tmpTotal = 0;
      }
      return tmpTotal;
    }

    #endregion

    #region File operations
    /// <summary>
    /// Writes a "smic" root holding the project name, the hypotheses XML, the experts XML and a
    /// "userData" node. userData holds the user list and the abstract. The new XmlDocument is set
    /// on the shared XMLData instance first, because the helpers used below are called after it is
    /// in place.
    /// </summary>
    public void SaveFile(string fileName) {
      XmlNode markup, data;

      XMLData.Instance.XMLDocument = new XmlDocument();
      markup = XMLData.Instance.MarkupCreate("smic");
      XMLData.Instance.XMLDocument.AppendChild(
        XMLData.Instance.XMLDocument.CreateXmlDeclaration(
        "1.0", System.Text.Encoding.Default.BodyName, null));

      XMLData.Instance.XmlNodeAppend(markup, "name", _projectName);
      markup.AppendChild(_hypothesisList.ToXML());
      markup.AppendChild(_expertList.ToXML());

      data = XMLData.Instance.MarkupCreate("userData");
      data.AppendChild(_userList.ToXML());
      XMLData.Instance.XmlNodeAppend(data, "abstract", _abstract);
      markup.AppendChild(data);

      XMLData.Instance.XMLDocument.AppendChild(markup);
      XMLData.Instance.XMLDocument.Save(fileName);
      _hasChanged = false;
    }

    /// <summary>
    /// Reads the parts back by tag name (name, hypotheses, experts, userList, abstract), so the
    /// first "name" element must exist. It then rebuilds the derived state in this order: expert
    /// groups, the all-experts group, the scenarios, and finally the results.
    /// </summary>
    public void LoadFile(string fileName) {
      XmlDocument doc = new XmlDataDocument();
      // With no resolver, external resources referenced by the file are not fetched while loading.
      doc.XmlResolver = null;
      doc.Load(fileName);
      XMLData.Instance.XMLDocument = doc;

      _projectName = doc.GetElementsByTagName("name")[0].InnerText;
      _hypothesisList.FromXML(doc.GetElementsByTagName("hypotheses"));
      _expertList.FromXML(doc.GetElementsByTagName("experts"));
      _userList.FromXML(doc.GetElementsByTagName("userList"));
      // fix for old file formats. <abstract> might not always be present.
      XmlNodeList abstractElement = doc.GetElementsByTagName("abstract");
      // When no abstract element is present, the current abstract is kept as it is.
      if (abstractElement != null && abstractElement.Count != 0)
        _abstract = abstractElement[0].InnerText;
      FileName = fileName;
      
      FillGroupExpertsHashTable();
      FillGroupAllExperts();
      BuildScenarios();
      ComputeResults();
    }

    /// <summary>
    /// Runs the same derived-state sequence as the end of LoadFile on data that is already in
    /// memory.
    /// </summary>
    public void ComputeAllForTest() {
      FillGroupExpertsHashTable();
      FillGroupAllExperts();
      BuildScenarios();
      ComputeResults();
    }

    #endregion

    #region Calculs
    public void UpdateBrutData() {
      foreach (Expert actual in _expertList) {
        actual.project = this;
        actual.UpdateBrutMatrices();
      }
    }

    /// <summary>
    /// Computes results only for experts that report IsFullExpert, then for each valid group, and
    /// the all-experts group last. Each expert is given this project before any computation.
    /// </summary>
    public void ComputeResults() {
      foreach (Expert actualExpert in _expertList) {
        actualExpert.project = this;
        if (actualExpert.IsFullExpert()) {
          actualExpert.ComputeResultData();
        }
      }
      foreach (GroupExperts actualGroup in _groupExpertsHashTable.Values) {
        if (actualGroup.IsValidForResults()) {
          actualGroup.ComputeResultData();
        }
      }
      if (_allExpertsGroup.IsValidForResults()) {
        _allExpertsGroup.ComputeResultData();
      }
    }

    /// <summary>
    /// Recomputes one expert, then only its own group and the all-experts group. The expert's
    /// GroupName must already be a key in the group table.
    /// </summary>
    public void ComputeResultsForExpert(Expert expert) {
      GroupExperts group = (GroupExperts)_groupExpertsHashTable[expert.GroupName];
      expert.project = this;
      if (expert.IsFullExpert()) {
        expert.ComputeResultData();
      }
      if (group.IsValidForResults()) {
        group.ComputeResultData();
      }
      if (_allExpertsGroup.IsValidForResults()) {
        _allExpertsGroup.ComputeResultData();
      }
    }

    public void FillGroupExpertsHashTable() {
      foreach (Expert actual in _expertList) {
        AddExpertToGroup(actual);
      }
    }

    // Ajout un expert à un groupe d'expert
    // Si le groupe n'existe pas il est créé
    public void AddExpertToGroup(Expert expert) {
      GroupExperts group;
      if (!ExistGroup(expert.GroupName)) {
        group = new GroupExperts(this, expert.GroupName);
        group.Add(expert);
        _groupExpertsHashTable.Add(expert.GroupName, group);
      }
      else {
        group = (GroupExperts)_groupExpertsHashTable[expert.GroupName];
        group.Add(expert);
      }
    }

    // Suppression un expert du groupe d'expert
    public void DeleteExpertFromGroup(Expert expert, string groupName) {
      // The named group must exist. A group left with no experts stays in the table.
      GroupExperts group = (GroupExperts)_groupExpertsHashTable[groupName];
      group.Remove(expert);
    }

    private bool ExistGroup(string groupName) {
      // The Hashtable indexer returns null for a missing key, so a name absent from the table
      // reads as no group.
      if (_groupExpertsHashTable[groupName] != null) {
        return true;
      }
      else {
        return false;
      }
    }
    #endregion

    #region calcul du groupe d'élément tous experts ensemble
    // ajoute chaque experts au groupe
    public void FillGroupAllExperts() {
      // Adds every expert in the list to the all-experts group, each time it is called.
      foreach (Expert actualExpert in _expertList) {
        _allExpertsGroup.Add(actualExpert);
      }
    }
    #endregion

    #region Windows/GraphAdaptator management

    /// <summary>
    /// Opens one form per type. When a form for the type's full name already exists it is focused;
    /// otherwise it is created from that name with arg as constructor arguments, recorded, made a
    /// child of the parent form and shown.
    /// </summary>
    public Form WndOpen(Type type, object[] arg) {
      string typeName = type.ToString();
      Form tmpForm = (Form)_wndMap[typeName];
      if (tmpForm == null) {
        tmpForm = (Form)Activator.CreateInstance(Type.GetType(typeName), arg);
        _wndMap.Add(typeName, tmpForm);
        tmpForm.MdiParent = _parentForm;
        tmpForm.Show();
        return tmpForm;
      }
      else {
        tmpForm.Focus();
        return (tmpForm);
      }
    }

    /// <summary>
    /// Only drops the map entry, so the next WndOpen for that type name creates a new form.
    /// </summary>
    public void WndClose(string type) {
      Form tmpForm = (Form)_wndMap[type];
      if (tmpForm != null)
        _wndMap.Remove(type);
    }

    /// <summary>
    /// Every element of lst must be a Type; each is refreshed through its registered observer.
    /// </summary>
    public void UpdateData(IList lst) {
      IEnumerator enumerator = lst.GetEnumerator();
      while (enumerator.MoveNext()) {
        UpdateData((Type)enumerator.Current);
      }
    }

    public void UpdateData(Type type) {
      // Types with no registered observer are skipped silently.
      IObserver tmpObserver = (IObserver)_dependancyMap[type.ToString()];
      if (tmpObserver != null) {
        tmpObserver.UpdateData();
      }
    }

    /// <summary>
    /// Shows the configuration dialog and refreshes the adaptator only on OK. Histogram and
    /// data-grid adaptators, recognised by their full type-name prefix, get IsOpen set to true for
    /// the refresh. IsOpen is set back to false afterwards for every type, and the dialog is
    /// disposed either way.
    /// </summary>
    public void PropertyConfiguration(GraphAdaptator adaptator) {
      DialogConfiguration dc = new DialogConfiguration(this, adaptator.GetType());
      if (dc.ShowDialog() == DialogResult.OK) {
        if (adaptator.GetType().ToString().StartsWith("Smic.GraphAdaptators.GraphAdaptatorHisto")
            || adaptator.GetType().ToString().StartsWith("Smic.GraphAdaptators.GraphAdaptatorDataGrid")) {
          adaptator.IsOpen = true;
        }
        adaptator.UpdateData();
        adaptator.IsOpen = false;
      }
      dc.Dispose();
    }

    public void UpdateAll() {
      UpdateData(_updateAllList);
    }

    public void HistoClick(string data) {
      if (data != null) {
        // The string indexer returns the hypothesis position, or -1 when data matches none; that
        // position is then used to fetch the Hypothesis.
        if (HypothesisList[data] != -1) {
          DialogHypothesis dh = new DialogHypothesis(this, (Hypothesis)HypothesisList[HypothesisList[data]]);
          dh.ShowDialog();
        }
      }
    }

    /// <summary>
    /// Counts only the groups in the group table, so the all-experts group is never included.
    /// </summary>
    public int CountValidGroup() {
      int count = 0;
      foreach (GroupExperts gp in GroupExpertsHashTable.Values) {
        if (gp.IsValidForResults()) {
          count += 1;
        }
      }
      return count;
    }

    /// <summary>
    /// Returns the chosen font on OK and null on cancel; callers use that null to leave their font
    /// as it is.
    /// </summary>
    public Font FontSelection(Font font) {
      FontDialog fd = new FontDialog();

      fd.FontMustExist = true;
      fd.AllowVerticalFonts = false;
      fd.AllowVectorFonts = false;
      fd.Font = font;
      if (fd.ShowDialog() == DialogResult.OK) {
        return fd.Font;
      }
      return null;
    }

    /// <summary>
    /// The adaptator must be a GraphAdaptatorListAdvanced or the cast throws. The dialog's font
    /// button calls PropertyFontSelection. The method returns true only when the dialog ends with
    /// OK.
    /// </summary>
    public bool PropertyAdvanced(GraphAdaptator adaptator) {
      GraphAdaptatorListAdvanced gla = (GraphAdaptatorListAdvanced)adaptator;
      DialogChooseItems dc =
          new DialogChooseItems(
                gla.VisibleColumns,
                gla.ColumnList,
                new DialogChooseItems.Property(PropertyFontSelection),
                gla);

      dc.ButtonFont = true;
      dc.ButtonReset = true;

      if (dc.ShowDialog() == DialogResult.OK) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Returns false and leaves the adaptator's font as it is when the font dialog is cancelled.
    /// </summary>
    public bool PropertyFontSelection(GraphAdaptator adaptator) {
      Font res = FontSelection(adaptator.Font);
      if (res == null) {
        return false;
      }
      else {
        adaptator.Font = res;
        return true;
      }
    }

    #endregion

    public WordDocumentEditor.DocumentEditor CreateWordDocument(bool visible) {
      WordDocumentEditor.DocumentEditor tmpReportDocument = new WordDocumentEditor.DocumentEditor();
      // _template is the path built in the constructor from the startup path and the template
      // name.
      tmpReportDocument.LoadTemplate(_template, visible);
      return tmpReportDocument;
    }

    /// <summary>
    /// Each adaptator receives this project, which is why this is called only after the project's
    /// fields are set up in the constructor.
    /// </summary>
    private void GraphAdaptatorsRegister() {
      _graphAdaptatorList.Add(new GraphAdaptatorUserList(this));
      _graphAdaptatorList.Add(new GraphAdaptatorExpertList(this));
      _graphAdaptatorList.Add(new GraphAdaptatorHypothesisList(this));
      _graphAdaptatorList.Add(new GraphAdaptatorDataGridMatrixP(this));
      _graphAdaptatorList.Add(new GraphAdaptatorDataGridMatrixPb(this));
      _graphAdaptatorList.Add(new GraphAdaptatorDataGridProbaVector(this));
      _graphAdaptatorList.Add(new GraphAdaptatorDataGridProbaScenarios(this));
      _graphAdaptatorList.Add(new GraphAdaptatorDataGridProbaVectorNet(this));
      _graphAdaptatorList.Add(new GraphAdaptatorDataGridMatrixPNet(this));
      _graphAdaptatorList.Add(new GraphAdaptatorDataGridMatrixPbNet(this));
      _graphAdaptatorList.Add(new GraphAdaptatorHistoBrutProbaSimple(this));
      _graphAdaptatorList.Add(new GraphAdaptatorHistoBrutProbaCondR(this));
      _graphAdaptatorList.Add(new GraphAdaptatorHistoBrutProbaCondNR(this));
      _graphAdaptatorList.Add(new GraphAdaptatorHistoProbaScenarios(this));
      _graphAdaptatorList.Add(new GraphAdaptatorHistoSensibilityAnalysis(this));
      _graphAdaptatorList.Add(new GraphAdaptatorHistoSensibilityAnalysisDep(this));
      _graphAdaptatorList.Add(new GraphAdaptatorHistoExtremum(this));
      _graphAdaptatorList.Add(new GraphAdaptatorPlanAFC(this));
      _graphAdaptatorList.Add(new GraphAdaptatorPlanMaxAFC(this));
      _graphAdaptatorList.Add(new GraphAdaptatorRawProbabilitiesCurve(this));
      _graphAdaptatorList.Add(new GraphAdaptatorRawCondProbabilitiesCurve(this));
      _graphAdaptatorList.Add(new GraphAdaptatorRawCondNProbabilitiesCurve(this));
      _graphAdaptatorList.Add(new GraphAdaptatorNetScenarioCurve(this));
      _graphAdaptatorList.Add(new GraphAdaptatorDataGridMatrixElasticity(this));
      _graphAdaptatorList.Add(new GraphAdaptatorDataGridElasticityNormalized(this));
      _graphAdaptatorList.Add(new GraphAdaptatorDataGridSimplexResult(this));
      _graphAdaptatorList.Add(new GraphAdaptatorDataGridEffectsR(this));
      _graphAdaptatorList.Add(new GraphAdaptatorDataGridEffectsNR(this));
    }

    public GraphAdaptator GraphAdaptatorGetByType(Type adaptatorType) {
      foreach (GraphAdaptator actual in _graphAdaptatorList) {
        // Matches the exact runtime type, not subclasses, and returns the first match or null.
        if (actual.GetType() == adaptatorType)
          return actual;
      }
      return null;
    }

    /// <summary>
    /// Keyed by the type's full name, the same key that UpdateData(Type) looks up.
    /// </summary>
    public void ObservedObjectAdd(Type type, IObserver o) {
      _dependancyMap[type.ToString()] = o;
    }

    public void ObservedObjectRemove(Type type) {
      if (_dependancyMap.ContainsKey(type.ToString()))
        _dependancyMap.Remove(type.ToString());
    }

    #region Accessors/Mutators

    #region _FileName
    public string FileName {
      get { return _currentFilename; }
      // Any assignment raises the change flag, even one made while loading.
      set { _currentFilename = value; _hasChanged = true; }
    }
    #endregion

    #region _hasChanged
    public static bool HasChanged {
      get { return _hasChanged; }
      set { _hasChanged = value; }
    }
    #endregion

    #region _projectName
    public string ProjectName {
      get { return _projectName; }
      set {
        _projectName = value;
        ((Smic)_parentForm).ProjectName = value;
        _hasChanged = true;
      }
    }
    #endregion

    #region _startupPath
    public string StartupPath {
      get { return _startupPath; }
      set { _startupPath = value; }
    }
    #endregion

    #region _Abstract
    public string Abstract {
      get { return _abstract; }
      set { _abstract = value; _hasChanged = true; }
    }
    #endregion

    #region _IsValidXML
    public bool LoadFailed {
      get { return !_isValidXML; }
    }
    #endregion

    #region _parentForm
    public Form ParentForm {
      get { return _parentForm; }
    }
    #endregion

    #region _UserList
    public UserList UserList {
      get { return _userList; }
      set { _userList = value; }
    }
    #endregion

    #region _ExertList
    public ExpertList ExpertList {
      get { return _expertList; }
      set { _expertList = value; }
    }
    #endregion

    #region _HypothesisList
    public HypothesisList HypothesisList {
      get { return _hypothesisList; }
      set { _hypothesisList = value; }
    }
    #endregion

    #region _ScenarioList
    public ArrayList ScenarioList {
      get { return _scenarioList; }
      set { _scenarioList = value; }
    }
    #endregion

    #region _GroupExpertsHashTable
    public Hashtable GroupExpertsHashTable {
      get { return _groupExpertsHashTable; }
      set { _groupExpertsHashTable = value; }
    }
    #endregion

    #region _AllExpertsGroup
    public GroupExperts AllExpertsGroup {
      get { return _allExpertsGroup; }
      set { _allExpertsGroup = value; }
    }
    #endregion

    #region _Template
    public string Template {
      get { return _template; }
      set { _template = value; }
    }
    #endregion

    #region _DefaultFont
    public Font DefaultFont {
      // Reads the parent form's current font at each call.
      get { return _parentForm.Font; }
    }
    #endregion

    #region _DlgExpert
    public DialogExpert DlgExpert {
      get { return _dlgExpert; }
      set { _dlgExpert = value; }
    }
    #endregion

    #region _Copyright
    public string Copyright {
      get { return _copyright; }
    }
    #endregion

    #endregion
  }
}
