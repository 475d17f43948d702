using System.Collections.Generic;

/// <summary>
/// Page settings: an alert, a page to pass on to when a condition holds, whether the page piles
/// on the previous one, and the ids of piled items to delete.
/// </summary>
public class TagConfig : Tag
{
	private TextTitle alert;
	private AutoPassPage autoPassPage;
	private bool autoPile;
	private List<string> deleteList = new List<string>();

	public void setAlert(TextTitle alert) { this.alert = alert; }

	public TextTitle getAlert() { return alert; }

	public void setAutoPassPage(AutoPassPage autoPassPage) { this.autoPassPage = autoPassPage; }

	public AutoPassPage getAutoPassPage() { return autoPassPage; }

	public void setAutoPile(bool autoPile) { this.autoPile = autoPile; }

	public bool isAutoPile() { return autoPile; }

	public void setDeleteList(List<string> deleteList) { this.deleteList = deleteList; }

	public void addDelete(string id) { deleteList.Add(id); }

	public List<string> getDeleteList() { return deleteList; }

	/** A config with no setting is not written. */
	public override bool isValid()
	{
		return alert != null || autoPassPage != null || autoPile || deleteList.Count > 0;
	}
}
