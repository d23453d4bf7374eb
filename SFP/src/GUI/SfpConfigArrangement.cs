/*
 * Manages the arrangement list and its edit fields on the config form, and keeps the bane type
 * list in step with changes. initArrangementList fills the list from dbClient, storing each
 * record's id in the item's Tag. Selecting an item rereads that record by id to fill the name and
 * ml ovelse id boxes. The save, new and delete buttons send changes through dbClient without
 * editing the list themselves; the add, update and delete list item methods patch the list by id
 * and move to the UI thread with BeginInvoke when needed. Exceptions are caught and passed to
 * errorLog instead of being thrown.
 */
namespace SFP.GUI
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;

  using WelveVio;
  using SyneTro;
  using SfpDbWcfProxy;

  #region class SfpConfig --------------------------------------------------------------------------
  public partial class SfpConfig: SfpBaseForm
  {
    /// <summary>
    /// The parameters match WelveVio.setInfoCallback so the method can queue a call to itself on
    /// the UI thread.
    /// </summary>
    private void delBaneTypeListItem(int id, string name)
    {
      try
      {
        // Off the UI thread the same call is queued asynchronously on the form's thread, and this
        // call returns without touching the list.
        if (listViewBaneType.InvokeRequired)
        {
          WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(delBaneTypeListItem);
          this.BeginInvoke(d, new object[] { id, name });
        }
        else
        {
          foreach (ListViewItem item in listViewBaneType.Items)
          {
            // Tag is an object, so both sides are compared as strings; for example, Tag 7 and id 7
            // both give "7".
            if (item.Tag.ToString().Equals(id.ToString()))
            {
              listViewBaneType.Items.Remove(item);
              // Breaking right after Remove stops the foreach from going on over the changed
              // collection.
              break;
            }
          }
        }
      }
      catch (Exception e)
      {
        errorLog(e.ToString());
      }
    }

    private void updateBaneTypeListItem(int id, string name)
    {
      try
      {
        if (listViewBaneType.InvokeRequired)
        {
          WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(updateBaneTypeListItem);
          this.BeginInvoke(d, new object[] { id, name });
        }
        else
        {
          foreach (ListViewItem item in listViewBaneType.Items)
          {
            if (item.Tag.ToString().Equals(id.ToString()))
            {
              // Only the shown text changes; the Tag keeps the id, so later lookups still match.
              item.Text = name;
              break;
            }
          }
        }
      }
      catch (Exception e)
      {
        errorLog(e.ToString());
      }
    }

    public void initArrangementList()
    {
      try
      {
        // Clearing first keeps repeated calls from adding duplicate items.
        listViewArrangement.Items.Clear();
        foreach (Arrangement item in dbClient.getArrangement())
        {
          ListViewItem listViewItem = new ListViewItem(item.navn);
          // The id is stored as an int, which the handlers below depend on when they cast Tag with
          // (int).
          listViewItem.Tag = item.Id;
          listViewArrangement.Items.Add(listViewItem);
        }
        if (listViewArrangement.Items.Count > 0) listViewArrangement.Items[0].Selected = true;
      }
      catch (Exception e)
      {
        errorLog(e.ToString());
      }
    }

    private void listViewArrangement_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // With no selection or several selected, the fields keep their current text. The record is
        // reread from dbClient rather than taken from the list item.
        if(listViewArrangement.SelectedItems.Count == 1)
        {
          Arrangement arr = dbClient.getArrangementById((int)listViewArrangement.SelectedItems[0].Tag);
          txtArrangementNavn.Text = arr.navn;
          txtArrMlOvelseId.Text = arr.mlOvelseId;
        }
      }
      catch (Exception exp)
      {
        errorLog(exp.ToString());
      }
    }

    private void btnArrangementLagre_Click(object sender, EventArgs e)
    {
      try
      {
        // Saving needs exactly one selected item, and an empty name shows a message and saves
        // nothing.
        if(listViewArrangement.SelectedItems.Count != 1) return;
        
        if(txtArrangementNavn.Text.Equals(string.Empty))
        {
          MessageBox.Show("Navn kan ikke være tomt.");
          return;
        }

        // The stored record is fetched first, so any fields not set here keep their stored values.
        Arrangement arr = dbClient.getArrangementById((int)listViewArrangement.SelectedItems[0].Tag);
        arr.navn = txtArrangementNavn.Text;

        // The normalised value is written back to the box so it shows what is stored; for example,
        // "a b-c" becomes "a_b_c".
        txtArrMlOvelseId.Text = verifyMlOvelseId(txtArrMlOvelseId.Text);
        arr.mlOvelseId = txtArrMlOvelseId.Text;
        dbClient.updateArrangement(arr);
      }
      catch (Exception exp)
      {
        errorLog(exp.ToString());
      }
    }

    private void btnArrangementNy_Click(object sender, EventArgs e)
    {
      try
      {
        // Unlike saving, no empty name check is made here.
        Arrangement arr = new Arrangement();
        arr.navn = txtArrangementNavn.Text;
        txtArrMlOvelseId.Text = verifyMlOvelseId(txtArrMlOvelseId.Text);
        arr.mlOvelseId = txtArrMlOvelseId.Text;
        dbClient.insertArrangement(arr);
      }
      catch (Exception exp)
      {
        errorLog(exp.ToString());
      }
    }

    private void btnArrangementSlett_Click(object sender, EventArgs e)
    {
      try
      {
        if (listViewArrangement.SelectedItems.Count == 1)
        {
          // The edit fields are cleared only when deleteArrangement returns true.
          if (dbClient.deleteArrangement((int)listViewArrangement.SelectedItems[0].Tag))
          {
            txtArrangementNavn.Text = string.Empty;
            txtArrMlOvelseId.Text = string.Empty;
          }
        }
      }
      catch (Exception exp)
      {
        errorLog(exp.ToString());
      }
    }

    /// <summary>
    /// Spaces and hyphens both become underscores. On an exception, such as a null string, the
    /// error is logged and an empty string is returned, which the callers then store.
    /// </summary>
    private string verifyMlOvelseId(string str)
    {
      try
      {
        str = str.Replace(" ", "_");
        return str.Replace("-", "_");
      }
      catch (Exception e)
      {
        errorLog(e.ToString());
        return string.Empty;
      }
    }

    private void addArrangementListItem(int id, string name)
    {
      try
      {
        if (listViewArrangement.InvokeRequired)
        {
          WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(addArrangementListItem);
          this.BeginInvoke(d, new object[] { id, name });
        }
        else
        {
          ListViewItem item = new ListViewItem(name);
          item.Tag = id;
          item.Selected = true;
          listViewArrangement.Items.Add(item);
        }
      }
      catch (Exception e)
      {
        errorLog(e.ToString());
      }
    }

    private void delArrangementListItem(int id, string name)
    {
      try
      {
        if (listViewArrangement.InvokeRequired)
        {
          WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(delArrangementListItem);
          this.BeginInvoke(d, new object[] { id, name });
        }
        else
        {
          foreach (ListViewItem item in listViewArrangement.Items)
          {
            if (item.Tag.ToString().Equals(id.ToString()))
            {
              // Only the name box is cleared when the removed item was selected; the ml ovelse id
              // box keeps its text.
              if (item.Selected) txtArrangementNavn.Text = string.Empty;
              listViewArrangement.Items.Remove(item);
              break;
            }
          }
        }
      }
      catch (Exception e)
      {
        errorLog(e.ToString());
      }
    }

    private void updateArrangementListItem(int id, string name)
    {
      try
      {
        if (listViewArrangement.InvokeRequired)
        {
          WelveVio.setInfoCallback d = new WelveVio.setInfoCallback(updateArrangementListItem);
          this.BeginInvoke(d, new object[] { id, name });
        }
        else
        {
          foreach (ListViewItem item in listViewArrangement.Items)
          {
            if (item.Tag.ToString().Equals(id.ToString()))
            {
              item.Text = name;
              break;
            }
          }
        }
      }
      catch (Exception e)
      {
        errorLog(e.ToString());
      }
    }

    private void btnArrangementClear_Click(object sender, EventArgs e)
    {
      try
      {
        // Clearing the selection and both boxes leaves the form ready to enter a new arrangement.
        listViewArrangement.SelectedItems.Clear();
        txtArrangementNavn.Text = string.Empty;
        txtArrMlOvelseId.Text = string.Empty;
      }
      catch (Exception exp)
      {
        errorLog(exp.ToString());
      }
    }

    protected override void Dispose(bool disposing)
    {
      // The designer's components container is disposed only on explicit disposal, before the base
      // class cleans up.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
  #endregion class SfpConfig
}
