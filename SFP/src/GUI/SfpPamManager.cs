/*
 * Loads one arrangement's StartLag and result data once, in the constructor, into param, then
 * shows it two ways: a three-level tree (root, StartLag nodes, result nodes) and a list grouped by
 * StartLag. Dragging nodes, the tree's context dialog and the list's context menus all edit param
 * in place, and each edited record's id is added to changedResTrackList or changedSlTrackList.
 * Save sends only the tracked records through dbClient and empties both lists, and closing with
 * tracked ids asks first. The tree selection and seven filter boxes decide which rows the list
 * shows. When auto-update is checked, moves also renumber standplass values and StartLag numbers
 * and start times, spaced by the interval control's minutes.
 */
using TelleBex;
using WelveVio;
using SyneTro;
using SfpDbWcfProxy;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SFP.GUI
{
    public partial class SfpPamManager : Form
    {
        #region Constructors
        // ----------
        // ================================================================
        //  Constructor
        // ================================================================
        // ------
        /// <summary>
        /// Constructor
        /// </summary>
        // ------
        public SfpPamManager(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, int arrId, PamManager appConfig)
        {
            // The columns must exist before any population, because getListViewItem fills
            // sub-items by position and the context-menu handlers write to fixed column indices.
            InitializeComponent();
            initListView();
            this.appConfig = appConfig;
            this.dbClient = dbClient;
            this.arrId = arrId;
            currTreeSel = 0;
            firstStevne = new Stevne();
            changedResTrackList = new List<int>();
            changedSlTrackList = new List<int>();
            // Everything the form shows and edits comes from this single call; later edits change
            // these in-memory lists and reach the server only through tsbSave_Click.
            param = dbClient.getResViewManagerData(arrId);
            // The earliest stevne by dato is the base time used when StartLags are renumbered
            // after a drag; with no stevne the default-constructed Stevne is kept.
            if (param.stevneList.Any()) {
                firstStevne = param.stevneList.OrderBy(p => p.dato).First();
            }
            // initApplication reads param.resultatList for the total label, so it must run after
            // param is loaded.
            initApplication();
            populateTreeView();
            populateListView();
        }
        // ----------

        #endregion

        #region Events
        // ----------
        // ================================================================
        //  Load & draw form
        // ================================================================
        //#########################
        private void SfpPamManager_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, where initApplication already set the maximum to
            // 999 so that a stored interval above the default maximum could be assigned.
            numUpDown.Minimum = 1;
            numUpDown.Maximum = 999;
            numUpDown.MinimumSize = new Size(numUpDown.Width, 0);
            // The control is inserted at index 7 of the designer's items: 0 save, 1 separator, 2
            // collapse, 3 expand, 4 separator, 5 auto-update, 6 the interval label, so the box
            // sits right after that label and before the next separator.
            ToolStripControlHost tsh = new ToolStripControlHost(numUpDown);
            toolStrip.Items.Insert(7,tsh);
        }
        //#########################

        // ----------
        // ================================================================
        //  Closing form
        // ================================================================
        // ------
        private void SfpPamManager_FormClosing(object sender, FormClosingEventArgs e)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            // The settings are written back before the unsaved-changes prompt, so they are kept in
            // appConfig even when the close is cancelled.
            appConfig.autoEnabled = tsbChkBtnAutoUpdate.Checked;
#pragma warning restore CS0618 // Type or member is obsolete
            appConfig.slInterval = numUpDown.Value;
            // Any tracked id means an unsaved edit; answering anything but Yes sets e.Cancel and
            // keeps the form open with the edits intact.
            if (changedResTrackList.Count > 0 || changedSlTrackList.Count > 0) {
                if (MessageBox.Show("Vil du lukke oversikten uten å lagre endringene?", "Lukke?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes) {
                    e.Cancel = true;
                    return;
                }
            }
        }
        // ----------

        // ----------
        // ================================================================
        //  TreeView events
        // ================================================================
        // ------
        /// <summary>
        /// Treeview DragDrop
        /// </summary>
        // ------
        private void treeView_DragDrop(object sender, DragEventArgs e)
        {
            // Handles three moves: a result dropped on a StartLag node is appended to it, a result
            // dropped on another result is placed before it, and a StartLag dropped on another
            // StartLag is placed before it. Any other combination is ignored.
            Cursor.Current = Cursors.WaitCursor;
            // The drag event gives screen coordinates, so they are converted to client coordinates
            // before looking up the node under the pointer.
            TreeNode targetNode = treeView.GetNodeAt(treeView.PointToClient(new System.Drawing.Point(e.X, e.Y)));
            TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            if (draggedNode == null || targetNode == null) return;
            // Dropping on the root, which has no parent, or onto the dragged node itself does
            // nothing.
            if (targetNode.Parent == null || draggedNode.Equals(targetNode)) return;
            TreeNode draggedNodeParent = draggedNode.Parent;
            // By default the destination parent is the target's parent; a result dropped on a
            // StartLag node takes that StartLag itself as its new parent.
            TreeNode newParent = targetNode.Parent;
            if (draggedNode.Level == resNodeLevel && targetNode.Level == slNodeLevel) {
                newParent = targetNode;
            }
            // A result may not move into another StartLag that already holds a result with the
            // same deltId, so one participant appears at most once per StartLag.
            if (!draggedNodeParent.Equals(newParent) && draggedNode.Level == resNodeLevel && newParent.Nodes.Cast<TreeNode>().Any(p => ((TreeViewSkiveTagInfo)p.Tag).deltId == ((TreeViewSkiveTagInfo)draggedNode.Tag).deltId)) {
                return;
            }
            // A result may only move between StartLags that share the same hOvId.
            if (!draggedNodeParent.Equals(newParent) && draggedNode.Level == resNodeLevel && ((TreeViewSlTagInfo)draggedNodeParent.Tag).hOvId != ((TreeViewSlTagInfo)newParent.Tag).hOvId) {
                return;
            }
            // Each branch removes the node before inserting it, and targetNode.Index is read after
            // the removal. Example: with the dragged node at index 1 and the target at index 3 in
            // the same parent, removal shifts the target to 2, and the insert at 2 puts the
            // dragged node directly before it; dragging from index 5 leaves the target at 3, with
            // the same outcome.
            if (draggedNode.Level == resNodeLevel && targetNode.Level == slNodeLevel) {
                draggedNode.Remove();
                targetNode.Nodes.Add(draggedNode);
            }
            else if (draggedNode.Level == resNodeLevel && targetNode.Level == resNodeLevel) {
                draggedNode.Remove();
                targetNode.Parent.Nodes.Insert(targetNode.Index, draggedNode);
            }
            else if (draggedNode.Level == slNodeLevel && targetNode.Level == slNodeLevel) {
                draggedNode.Remove();
                targetNode.Parent.Nodes.Insert(targetNode.Index, draggedNode);
            }
            else {
                // A StartLag dropped on a result, and any drag involving the root, ends here
                // before any data is changed.
                return;
            }
            // Moving a result to another StartLag refreshes the child counts in both StartLag
            // texts and writes the new startLagId. A reorder inside one StartLag changes tree
            // order only and is tracked only if auto-update renumbers it.
            if (draggedNode.Level == resNodeLevel) {
                if (!draggedNodeParent.Equals(newParent)) {
                    setTreeViewSlNodeText(draggedNodeParent);
                    setTreeViewSlNodeText(newParent);
                    updateTreeViewSkiveSlId(draggedNode);
                }
                // Renumbering gives standplass 1..n in tree order and marks every child as
                // changed, not just the moved one; the old StartLag is renumbered too so its gap
                // closes.
                if (tsbChkBtnAutoUpdate.Checked) {
                    updateTreeViewSkiveNr(newParent);
                    if (!draggedNodeParent.Equals(newParent)) {
                        updateTreeViewSkiveNr(draggedNodeParent);
                    }
                }
            }
            else if (draggedNode.Level == slNodeLevel && tsbChkBtnAutoUpdate.Checked) {
                // draggedNode.Parent is the root here, so every StartLag is renumbered from 1 with
                // start times stepped from firstStevne.dato. Without auto-update a StartLag
                // reorder changes only the tree.
                updateTreeViewSlNr(draggedNode.Parent, tsbChkBtnAutoUpdate.Checked);
            }
            // The selection is cleared first, so this assignment raises AfterSelect. That sets
            // currTreeSel to the dragged node's squad and reloads the list before the checks
            // below. (Cleared here, not in DragEnter: Mono's tree throws on a mouse move while a
            // drag that began on an unselected node finds no selection.)
            treeView.SelectedNode = null;
            treeView.SelectedNode = draggedNode;
            // A full list is rebuilt when no StartLag is selected; otherwise the list is rebuilt
            // only when a moved result left or entered the selected StartLag.
            // populateListView(int) also empties the filter boxes.
            if (currTreeSel == 0) {
                populateListView(currTreeSel);
            }
            else if (draggedNode.Level == resNodeLevel) {
                if (((TreeViewSlTagInfo)draggedNodeParent.Tag).id == currTreeSel || ((TreeViewSlTagInfo)newParent.Tag).id == currTreeSel) {
                    populateListView(currTreeSel);
                }
            }
            Cursor.Current = Cursors.Default;
        }

        // ------
        /// <summary>
        /// Treeview ItemDrag
        /// </summary>
        // ------
        private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The TreeNode itself is the drag payload, which DragEnter and DragDrop read back with
            // GetData(typeof(TreeNode)).
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        // ------
        /// <summary>
        /// Treeview DragEnter
        /// </summary>
        // ------
        private void treeView_DragEnter(object sender, DragEventArgs e)
        {
            TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            // Only StartLag and result nodes get the Move effect; a dragged root, or data that is
            // not a TreeNode, leaves the effect unset, so no drop can happen.
            if (draggedNode != null && (draggedNode.Level == resNodeLevel || draggedNode.Level == slNodeLevel)) {
                e.Effect = DragDropEffects.Move;
            }
        }

        // ------
        /// <summary>
        /// Treeview AfterSelect
        /// </summary>
        // ------
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // currTreeSel always holds a StartLag id or 0: the root gives 0 (show all), a StartLag
            // node gives its own id, and a result node gives its parent's id.
            if (e.Node.Parent == null) {
                currTreeSel = 0;
                populateListView(currTreeSel);
            }
            else if (e.Node.Level == slNodeLevel) {
                currTreeSel = ((TreeViewSlTagInfo)e.Node.Tag).id;
                populateListView(currTreeSel);
            }
            else if (e.Node.Level == resNodeLevel) {
                currTreeSel = ((TreeViewSlTagInfo)e.Node.Parent.Tag).id;
                populateListView(currTreeSel);
            }
        }
        // ----------

        // ----------
        // ================================================================
        //  ListView events
        // ================================================================
        // ------
        /// <summary>
        /// Listview change values
        /// </summary>
        // ------
        private void populateListView(string stevneFilter, string deltakerFilter, string klubbFilter, string ovelseFilter, string klasseFilter, string mKlasse1Filter, string mKlasse2Filter)
        {
            // Unlike the StartLag-list overload, this one walks param.startLagList in its stored
            // order rather than by nr. When no filter is set and a StartLag is neither selected
            // nor all are shown, its group is still added but gets no rows.
            Cursor.Current = Cursors.WaitCursor;
            // The selection is read from the tree again here rather than taken from the field,
            // because this overload is called from the filter boxes' TextChanged events, not from
            // AfterSelect.
            currTreeSel = getSelectedNodeTag();
            listView.BeginUpdate();
            listView.Items.Clear();
            foreach (StartLag st in param.startLagList) {
                ListViewGroup group = getListViewGroup(st);
                listView.Groups.Add(group);
                List<ResultatViewStartLag> tmpList = new List<ResultatViewStartLag>();
                // Any non-empty filter searches every squad, whatever the tree selection. Names
                // are compared lower-cased and pelnetiaId as typed. An empty filter matches everything,
                // since Contains("") is true.
                if (stevneFilter.Length > 0 || deltakerFilter.Length > 0 || klubbFilter.Length > 0 || ovelseFilter.Length > 0 || klasseFilter.Length > 0 || mKlasse1Filter.Length > 0 || mKlasse2Filter.Length > 0) {
                    tmpList = param.resultatListView.Where(p => p.startLagId == st.Id && p.stevneNavn.ToLower().Contains(stevneFilter.ToLower()) && (p.enavn.ToLower().Contains(deltakerFilter.ToLower()) || p.fnavn.ToLower().Contains(deltakerFilter.ToLower()) || p.pelnetiaId.Contains(deltakerFilter)) && p.klubbNavn.ToLower().Contains(klubbFilter.ToLower()) && p.ovelseNavn.ToLower().Contains(ovelseFilter.ToLower()) && p.klasseNavn.ToLower().Contains(klasseFilter.ToLower()) && p.mKlasseNavn1.ToLower().Contains(mKlasse1Filter.ToLower()) && p.mKlasseNavn2.ToLower().Contains(mKlasse2Filter.ToLower())).OrderBy(p => p.standplass).ToList();
                }
                else if (currTreeSel == 0) {
                    tmpList = param.resultatListView.Where(p => p.startLagId == st.Id).OrderBy(p => p.standplass).ToList();
                }
                else if (currTreeSel == st.Id) {
                    tmpList = param.resultatListView.Where(p => p.startLagId == st.Id).OrderBy(p => p.standplass).ToList();
                }
                foreach (ResultatViewStartLag res in tmpList) {
                    listView.Items.Add(getListViewItem(res, st, group));
                }
            }
            listView.EndUpdate();
            // The count label shows only the rows displayed; tssListTotal holds the overall total
            // that was set once in initApplication.
            tssListCount.Text = listView.Items.Count.ToString();
            Cursor.Current = Cursors.Default;
        }

        // ------
        /// <summary>
        /// Update / save changed values
        /// </summary>
        // ------
        private void tsbSave_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Only records whose ids were tracked are sent. Both lists are cleared only after both
            // calls return, so a call that throws leaves every id tracked for the next save.
            dbClient.updateMultResultatPamManager(param.resultatList.Where(p => changedResTrackList.Contains(p.Id)).ToList(), param.arr.Id, Globals.clientNameinrX);
            dbClient.updateMultStartLagPamManager(param.startLagList.Where(p => changedSlTrackList.Contains(p.Id)).ToList(), param.arr.Id);
            changedResTrackList.Clear();
            changedSlTrackList.Clear();
            Cursor.Current = Cursors.Default;
        }

        // ----------
        // ================================================================
        //  Toolstrip events
        // ================================================================
        // ------
        /// <summary>
        /// Collaps TreeView
        /// </summary>
        // ------
        private void tsbTreeCollapse_Click(object sender, EventArgs e)
        {
            // Collapsing leaves the root open and folds each StartLag node, so only the StartLag
            // list stays visible; false keeps each StartLag's children in their own expanded
            // state.
            if (treeView.Nodes.Count == 1) {
                treeView.BeginUpdate();
                treeView.Nodes[0].Expand();
                foreach (TreeNode node in treeView.Nodes[0].Nodes) {
                    node.Collapse(false);
                }
                treeView.EndUpdate();
            }
        }

        // ------
        /// <summary>
        /// Expand TreeView
        /// </summary>
        // ------
        private void tsbTreeExpand_Click(object sender, EventArgs e)
        {
            treeView.BeginUpdate();
            treeView.ExpandAll();
            treeView.EndUpdate();
        }

        // ------
        /// <summary>
        /// txtbox Stevne change/filter value
        /// </summary>
        // ------
        private void tstFilterStevne_TextChanged(object sender, EventArgs e)
        {
            // Each of the seven filter handlers passes all seven boxes, so every filter applies
            // together no matter which box changed.
            populateListView(tstFilterStevne.Text, tstFilterDeltaker.Text, tstFilterKlubb.Text, tstFilterOvelse.Text, tstFilterKlasse.Text, tstFilterMKlasse1.Text, tstFilterMKlasse2.Text);
        }

        // ------
        /// <summary>
        /// txtbox Deltaker change/filter value
        /// </summary>
        // ------
        private void tstFilter_TextChanged(object sender, EventArgs e)
        {
            populateListView(tstFilterStevne.Text, tstFilterDeltaker.Text, tstFilterKlubb.Text, tstFilterOvelse.Text, tstFilterKlasse.Text, tstFilterMKlasse1.Text, tstFilterMKlasse2.Text);
        }

        // ------
        /// <summary>
        /// txtbox Klubb change/filter value
        /// </summary>
        // ------
        private void tstFilterKlubb_TextChanged(object sender, EventArgs e)
        {
            populateListView(tstFilterStevne.Text, tstFilterDeltaker.Text, tstFilterKlubb.Text, tstFilterOvelse.Text, tstFilterKlasse.Text, tstFilterMKlasse1.Text, tstFilterMKlasse2.Text);
        }

        // ------
        /// <summary>
        /// txtbox Ovelse change/filter value
        /// </summary>
        // ------
        private void tstFilterOvelse_TextChanged(object sender, EventArgs e)
        {
            populateListView(tstFilterStevne.Text, tstFilterDeltaker.Text, tstFilterKlubb.Text, tstFilterOvelse.Text, tstFilterKlasse.Text, tstFilterMKlasse1.Text, tstFilterMKlasse2.Text);
        }

        // ------
        /// <summary>
        /// txtbox Klasse 1 change/filter value
        /// </summary>
        // ------
        private void tstFilterKlasse_TextChanged(object sender, EventArgs e)
        {
            populateListView(tstFilterStevne.Text, tstFilterDeltaker.Text, tstFilterKlubb.Text, tstFilterOvelse.Text, tstFilterKlasse.Text, tstFilterMKlasse1.Text, tstFilterMKlasse2.Text);
        }

        // ------
        /// <summary>
        /// txtbox MKlasse 1 change/filter value
        /// </summary>
        // ------
        private void tstFilterMKlasse1_TextChanged(object sender, EventArgs e)
        {
            populateListView(tstFilterStevne.Text, tstFilterDeltaker.Text, tstFilterKlubb.Text, tstFilterOvelse.Text, tstFilterKlasse.Text, tstFilterMKlasse1.Text, tstFilterMKlasse2.Text);
        }

        // ------
        /// <summary>
        /// txtbox MKlasse 2 change/filter value
        /// </summary>
        // ------
        private void tstFilterMKlasse2_TextChanged(object sender, EventArgs e)
        {
            populateListView(tstFilterStevne.Text, tstFilterDeltaker.Text, tstFilterKlubb.Text, tstFilterOvelse.Text, tstFilterKlasse.Text, tstFilterMKlasse1.Text, tstFilterMKlasse2.Text);
        }

        // ------
        /// <summary>
        /// Clear filter
        /// </summary>
        // ------
        private void tsbFilterClear_Click(object sender, EventArgs e)
        {
            // Clearing the boxes raises TextChanged for each box whose text changes, and each of
            // those rebuilds the list through the filtered overload.
            clearTsbFilter();
        }

        // ------
        /// <summary>
        /// Check / uncheck auto update startLag/skive numbers
        /// </summary>
        // ------
        private void tsbChkBtnAutoUpdate_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked by the time Click is raised, so this
            // mirrors the new state; the interval is used only when renumbering, so it is editable
            // only while auto-update is on.
            if (tsbChkBtnAutoUpdate.Checked) {
                numUpDown.Enabled = true;
                tslInterval.Enabled = true;
            }
            else {
                numUpDown.Enabled = false;
                tslInterval.Enabled = false;
            }
        }
        // ----------

        // ----------
        // ================================================================
        //  Context events
        // ================================================================
        // ------
        /// <summary>
        /// Select treeview node if right click
        /// </summary>
        // ------
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // contextNode remembers the last node right-clicked; left clicks and clicks on empty
            // space do not change it, and the tree's context menu reads it.
            if (e.Button == MouseButtons.Right) {
                contextNode = treeView.GetNodeAt(e.X, e.Y);
            }
        }

        // ------
        /// <summary>
        /// Open contextmenu treeview if conditions are met
        /// </summary>
        // ------
        private void cmsTreeView_Opening(object sender, CancelEventArgs e)
        {
            // No item selected
            if (contextNode == null) {
                // The menu opens only for a StartLag node; a right click on the root or on a
                // result cancels it.
                e.Cancel = true;
                return;
            }
            // Item is not a startlag node
            if (contextNode.Level != slNodeLevel) {
                e.Cancel = true;
                return;
            }
        }

        // ------
        /// <summary>
        /// Open contextmenu treeview Oppdater
        /// </summary>
        // ------
        private void cmsTreeViewOppdater_Click(object sender, EventArgs e)
        {
            // The dialog opens with the StartLag's current number and start time taken from its
            // node tag, not from param.
            SfpPamManagerAddSl frm = new SfpPamManagerAddSl();
            frm.numNr.Value = ((TreeViewSlTagInfo)contextNode.Tag).nr;
            frm.tdStart.Value = ((TreeViewSlTagInfo)contextNode.Tag).start;
            if (frm.ShowDialog() != DialogResult.OK) {
                return;
            }
            bool updateList = false;
            // With auto-update, the chosen number and time start a sequence over this StartLag and
            // the siblings after it; earlier siblings keep their values. Example: contextNode at
            // index 2, nr 5, 10:00 and interval 10 give nodes 2, 3, 4 the values 5 at 10:00, 6 at
            // 10:10 and 7 at 10:20.
            if (tsbChkBtnAutoUpdate.Checked) {
                int ctr = (int)frm.numNr.Value;
                DateTime tmpTime = frm.tdStart.Value;
                // Skip(contextNode.Index) drops exactly the siblings before this node, so the
                // sequence starts with the node that was right-clicked.
                foreach (TreeNode node in contextNode.Parent.Nodes.Cast<TreeNode>().OrderBy(p => p.Index).Skip(contextNode.Index)) {
                    setTreeViewSlNodeText(node, true, ctr, tmpTime);
                    ctr++;
                    tmpTime = tmpTime.AddMinutes((double)numUpDown.Value);
                    if (currTreeSel == ((TreeViewSlTagInfo)node.Tag).id) {
                        updateList = true;
                    }
                }
            }
            else {
                // Without auto-update only this StartLag is changed; passing true still writes nr
                // and start to param and the tag and tracks the id.
                setTreeViewSlNodeText(contextNode, true, (int)frm.numNr.Value, frm.tdStart.Value);
                if (currTreeSel == ((TreeViewSlTagInfo)contextNode.Tag).id) {
                    updateList = true;
                }
            }
            // The single pipe evaluates both sides, but the result is the same as ||: the list is
            // rebuilt when all StartLags are shown or when one that changed is the selected one.
            if (currTreeSel == 0 | updateList) {
                populateListView(currTreeSel);
            }
        }

        // ------
        /// <summary>
        /// Open contextmenu listview if conditions are met
        /// </summary>
        // ------
        private void cmsListView_Opening(object sender, CancelEventArgs e)
        {
            // A menu is built only for one selected row whose result id is in param.resultatList;
            // otherwise it is cancelled. The items are rebuilt on each opening, so they always
            // reflect the row's current values.
            if (listView.SelectedItems.Count != 1) { e.Cancel = true; return; }
            ListViewTagInfo lvt = (ListViewTagInfo)listView.SelectedItems[0].Tag;
            if (!param.resultatList.Any(p => p.Id == lvt.id)) { e.Cancel = true; return; }
            Resultat res = param.resultatList.First(p => p.Id == lvt.id);
            // All three class menus are hidden first and only those that apply to this result are
            // shown again; the ovelse menu stays visible.
            cmsListViewKlasse.Visible = false;
            cmsListViewMKlasse1.Visible = false;
            cmsListViewMKlasse2.Visible = false;
            // Each class menu lists every class except the result's current one and except
            // Globals.KlasseNone, in guiSort order; an empty drop-down is possible when no other
            // class exists.
            if (res.mestKm) {
                cmsListViewMKlasse1.DropDownItems.Clear();
                cmsListViewMKlasse1.Visible = true;
                cmsListViewMKlasse1.Text = "KM-Klasse";
                foreach (Mklasse itm in param.mKlasseList.Where(p => p.Id != res.MklasseId1 && !p.navn.Equals(Globals.KlasseNone)).OrderBy(p => p.guiSort)) {
                    ToolStripMenuItem newItem = new ToolStripMenuItem(itm.navn, null, new EventHandler((sender1, e1) => mnuSelectMKlasse1(lvt.id, itm.navn, itm.Id)));
                    cmsListViewMKlasse1.DropDownItems.Add(newItem);
                }
            }
            if (res.mestDm) {
                cmsListViewMKlasse2.DropDownItems.Clear();
                cmsListViewMKlasse2.Visible = true;
                cmsListViewMKlasse2.Text = "DM-Klasse";
                foreach (Mklasse itm in param.mKlasseList.Where(p => p.Id != res.MklasseId2 && !p.navn.Equals(Globals.KlasseNone)).OrderBy(p => p.guiSort)) {
                    ToolStripMenuItem newItem = new ToolStripMenuItem(itm.navn, null, new EventHandler((sender1, e1) => mnuSelectMKlasse2(lvt.id, itm.navn, itm.Id)));
                    cmsListViewMKlasse2.DropDownItems.Add(newItem);
                }
            }
            // NM reuses the first class menu, so when both mestKm and mestNm are set the NM build
            // replaces the KM one. This else depends on mestNm alone: the plain Klasse menu is
            // shown for every result without NM.
            if (res.mestNm) {
                cmsListViewMKlasse1.DropDownItems.Clear();
                cmsListViewMKlasse1.Visible = true;
                cmsListViewMKlasse1.Text = "NM-Klasse";
                foreach (Mklasse itm in param.mKlasseList.Where(p => p.Id != res.MklasseId1 && !p.navn.Equals(Globals.KlasseNone)).OrderBy(p => p.guiSort)) {
                    ToolStripMenuItem newItem = new ToolStripMenuItem(itm.navn, null, new EventHandler((sender1, e1) => mnuSelectMKlasse1(lvt.id, itm.navn, itm.Id)));
                    cmsListViewMKlasse1.DropDownItems.Add(newItem);
                }
            }
            else {
                cmsListViewKlasse.DropDownItems.Clear();
                cmsListViewKlasse.Visible = true;
                foreach (Klasse itm in param.klasseList.Where(p => p.Id != res.KlasseId && !p.navn.Equals(Globals.KlasseNone)).OrderBy(p => p.guiSort)) {
                    ToolStripMenuItem newItem = new ToolStripMenuItem(itm.navn, null, new EventHandler((sender1, e1) => mnuSelectKlasse(lvt.id, itm.navn, itm.Id)));
                    cmsListViewKlasse.DropDownItems.Add(newItem);
                }
            }
            cmsListViewOvelse.DropDownItems.Clear();
            // The ovelse choices exclude every OvelseDef this deltaker already has in the same
            // stevne, including the current one, and keep only those whose HovedOvelseId matches
            // hOvId, which comes from the row's StartLag.
            List<int> currentOvelse = param.resultatList.Where(p => p.DeltakerId == lvt.deltId && p.StevneId == lvt.stevneId).Select(p => p.OvelseDefId).ToList();
            foreach (OvelseDef itm in param.ovelseDefList.Where(p => !currentOvelse.Contains(p.Id) && p.HovedOvelseId == lvt.hOvId).OrderBy(p => p.navn)) {
                ToolStripMenuItem newItem = new ToolStripMenuItem(itm.navn, null, new EventHandler((sender1, e1) => mnuSelectOvelseDef(lvt.id, itm.navn, itm.Id)));
                cmsListViewOvelse.DropDownItems.Add(newItem);
            }
        }

        // ------
        /// <summary>
        /// Select Klasse from contextmenu item
        /// </summary>
        // ------
        private void mnuSelectKlasse(int resId, string klasseNavn, int klasseId)
        {
            // Each mnuSelect method changes three places in step: the id in param.resultatList
            // that gets saved, the name in param.resultatListView used for later list rebuilds,
            // and the visible cell. The cell is written on SelectedItems[0], which relies on
            // MultiSelect being off and the row still being selected.
            param.resultatList.First(p => p.Id == resId).KlasseId = klasseId;
            param.resultatListView.First(p => p.Id == resId).klasseNavn = klasseNavn;
            // Index 6 is the colKlasse column in initListView's order; the other select methods
            // write indices 7 (colM1Klasse), 8 (colM2Klasse) and 5 (colOvelse).
            listView.SelectedItems[0].SubItems[6].Text = klasseNavn;
            updateTrackRes(resId);
        }

        // ------
        /// <summary>
        /// Select MestKlasse1 from contextmenu item
        /// </summary>
        // ------
        private void mnuSelectMKlasse1(int resId, string klasseNavn, int klasseId)
        {
            param.resultatList.First(p => p.Id == resId).MklasseId1 = klasseId;
            param.resultatListView.First(p => p.Id == resId).mKlasseNavn1 = klasseNavn;
            listView.SelectedItems[0].SubItems[7].Text = klasseNavn;
            updateTrackRes(resId);
        }

        // ------
        /// <summary>
        /// Select MestKlasse2 from contextmenu item
        /// </summary>
        // ------
        private void mnuSelectMKlasse2(int resId, string klasseNavn, int klasseId)
        {
            param.resultatList.First(p => p.Id == resId).MklasseId2 = klasseId;
            param.resultatListView.First(p => p.Id == resId).mKlasseNavn2 = klasseNavn;
            listView.SelectedItems[0].SubItems[8].Text = klasseNavn;
            updateTrackRes(resId);
        }

        // ------
        /// <summary>
        /// Select OvelseDef from contextmenu item
        /// </summary>
        // ------
        private void mnuSelectOvelseDef(int resId, string ovelseNavn, int ovDefid)
        {
            param.resultatList.First(p => p.Id == resId).OvelseDefId = ovDefid;
            param.resultatListView.First(p => p.Id == resId).ovelseDefId = ovDefid;
            param.resultatListView.First(p => p.Id == resId).ovelseNavn = ovelseNavn;
            listView.SelectedItems[0].SubItems[5].Text = ovelseNavn;
            updateTrackRes(resId);
        }
        // ----------


        #endregion

        #region Funksjoner
        // ----------

        // ----------
        /// <summary>
        /// Setup and initialize application
        /// </summary>
        private void initApplication()
        {
            // Setting Checked in code does not raise Click, so the enabled state of the interval
            // controls is set explicitly below instead of through tsbChkBtnAutoUpdate_Click.
            tsbChkBtnAutoUpdate.Checked = appConfig.autoEnabled;
            // The Value setter throws for a value outside the control's current range, so the
            // maximum that Load sets is applied before the value.
            numUpDown.Maximum = 999;
            numUpDown.Value = appConfig.slInterval;
            tssListCount.Text = string.Empty;
            // The total counts every result in param.resultatList once at start-up; tssListCount
            // is filled by each later list rebuild.
            tssListTotal.Text = "/  " + param.resultatList.Count.ToString();
            if (appConfig.autoEnabled) {
                numUpDown.Enabled = true;
                tslInterval.Enabled = true;
            }
            else {
                numUpDown.Enabled = false;
                tslInterval.Enabled = false;
            }
        }
        // ------

        // ------
        /// <summary>
        /// Initialize ListView
        /// </summary>
        // ------
        private void initListView()
        {
            // Eleven columns are added; their order must match the sub-items in getListViewItem
            // and the indices used by the mnuSelect methods.
            ColumnHeader colStevne = new ColumnHeader();
            colStevne.Text = "Stevne";
            colStevne.Width = 150;
            ColumnHeader colSkive = new ColumnHeader();
            colSkive.Text = "Skive";
            colSkive.Width = 40;
            ColumnHeader colFornavn = new ColumnHeader();
            colFornavn.Text = "Fornavn";
            colFornavn.Width = 130;
            ColumnHeader colEtternavn = new ColumnHeader();
            colEtternavn.Text = "Etternavn";
            colEtternavn.Width = 120;
            ColumnHeader colKlubb = new ColumnHeader();
            colKlubb.Text = "Klubb";
            colKlubb.Width = 180;
            ColumnHeader colOvelse = new ColumnHeader();
            colOvelse.Text = "Øvelse";
            colOvelse.Width = 120;
            ColumnHeader colKlasse = new ColumnHeader();
            colKlasse.Text = "Åpen";
            colKlasse.Width = 40;
            ColumnHeader colM1Klasse = new ColumnHeader();
            colM1Klasse.Text = "KM/NM";
            colM1Klasse.Width = 50;
            ColumnHeader colM2Klasse = new ColumnHeader();
            colM2Klasse.Text = "DM";
            colM2Klasse.Width = 40;
            ColumnHeader colLag1 = new ColumnHeader();
            colLag1.Text = "KM/NM Lag";
            colLag1.Width = 90;
            ColumnHeader colLag2 = new ColumnHeader();
            colLag2.Text = "DM Lag";
            colLag2.Width = 90;
            listView.Columns.AddRange(new ColumnHeader[] { colStevne, colSkive, colFornavn, colEtternavn, colKlubb, colOvelse, colKlasse, colM1Klasse, colM2Klasse, colLag1, colLag2 });
        }
        // ------

        // ------
        /// <summary>
        /// Initialize TreeView
        /// </summary>
        // ------
        private void populateTreeView()
        {
            Cursor.Current = Cursors.WaitCursor;
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            // The root node is named after param.arr; StartLag nodes are ordered by nr and their
            // result nodes by standplass, which sets the tree order the renumbering methods later
            // rely on.
            TreeNode nodeArr = new TreeNode(param.arr.navn);
            foreach (StartLag st in param.startLagList.OrderBy(p => p.nr)) {
                TreeNode nodeSl = new TreeNode();
                nodeSl.Tag = new TreeViewSlTagInfo {
                    id = st.Id,
                    nr = st.nr,
                    start = st.dato,
                    hOvId = st.HovedOvelseId
                };
                foreach (ResultatViewStartLag res in param.resultatListView.Where(p => p.startLagId == st.Id).OrderBy(p => p.standplass)) {
                    TreeNode nodeRes = new TreeNode();
                    nodeRes.Tag = new TreeViewSkiveTagInfo {
                        id = res.Id,
                        nr = res.standplass,
                        deltId = res.deltakerId
                    };
                    // Name keeps the plain "first last" name so setTreeViewSkiveNodeText can
                    // rebuild the text from it after any standplass change.
                    nodeRes.Name = res.fnavn + " " + res.enavn;
                    nodeRes.ToolTipText = res.klubbNavn;
                    setTreeViewSkiveNodeText(nodeRes);
                    nodeSl.Nodes.Add(nodeRes);
                }
                setTreeViewSlNodeText(nodeSl);
                nodeArr.Nodes.Add(nodeSl);
            }
            nodeArr.Expand();
            treeView.Nodes.Add(nodeArr);
            // Selecting the root marks that all StartLags are shown.
            treeView.SelectedNode = nodeArr;
            treeView.EndUpdate();
            Cursor.Current = Cursors.Default;
        }
        // ------

        // ------
        /// <summary>
        /// Update skive numbers
        /// </summary>
        // ------
        private void updateTreeViewSkiveNr(TreeNode node)
        {
            // Numbers children 1..n in tree order; example: three children get standplass 1, 2 and
            // 3, and each is tracked as changed even if its number did not change.
            int ctr = 1;
            foreach (TreeNode child in node.Nodes.Cast<TreeNode>().OrderBy(p => p.Index)) {
                setTreeViewSkiveNodeText(child, ctr);
                ctr++;
            }
        }

        // ------
        /// <summary>
        /// Set treeview skive node text, nr standplass
        /// </summary>
        // ------
        private void setTreeViewSkiveNodeText(TreeNode node, int nr)
        {
            // The result id must be in both lists; First throws InvalidOperationException
            // otherwise. Both lists, the tag and the text are updated together so the tree, list
            // and saved data agree.
            param.resultatList.First(p => p.Id == ((TreeViewSkiveTagInfo)node.Tag).id).standplass = nr;
            param.resultatListView.First(p => p.Id == ((TreeViewSkiveTagInfo)node.Tag).id).standplass = nr;
            ((TreeViewSkiveTagInfo)node.Tag).nr = nr;
            setTreeViewSkiveNodeText(node);
            updateTrackRes(((TreeViewSkiveTagInfo)node.Tag).id);
        }

        // ------
        /// <summary>
        /// Set treeview skive node text
        /// </summary>
        // ------
        private void setTreeViewSkiveNodeText(TreeNode node)
        {
            // Example: a tag nr of 3 gives "3 - " followed by the node's Name.
            node.Text = ((TreeViewSkiveTagInfo)node.Tag).nr.ToString() + " - " + node.Name;
        }

        // ------
        /// <summary>
        /// Update startLagId in Resultat and ResultatView
        /// </summary>
        // ------
        private void updateTreeViewSkiveSlId(TreeNode node)
        {
            // Must be called after the node has been moved under its new parent, because the
            // StartLag id is read from node.Parent.
            int slId = ((TreeViewSlTagInfo)node.Parent.Tag).id;
            param.resultatList.First(p => p.Id == ((TreeViewSkiveTagInfo)node.Tag).id).startLagId = slId;
            param.resultatListView.First(p => p.Id == ((TreeViewSkiveTagInfo)node.Tag).id).startLagId = slId;
            updateTrackRes(((TreeViewSkiveTagInfo)node.Tag).id);
        }

        // ------
        /// <summary>
        /// Update startlag numbers
        /// </summary>
        // ------
        private void updateTreeViewSlNr(TreeNode node, bool autoArrange)
        {
            // Numbers StartLags from 1 by tree index, starting at firstStevne.dato and adding the
            // interval each time. Example: 09:00 and 15 minutes give 09:00, 09:15 and 09:30 for
            // the first three.
            DateTime tmpTime = firstStevne.dato;
            foreach (TreeNode child in node.Nodes) {
                setTreeViewSlNodeText(child, autoArrange, child.Index + 1, tmpTime);
                tmpTime = tmpTime.AddMinutes((double)numUpDown.Value);
            }
        }

        // ------
        /// <summary>
        /// Set treeview startlag node text, nr and datotid
        /// </summary>
        // ------
        private void setTreeViewSlNodeText(TreeNode node, bool autoArrange, int nr, DateTime start)
        {
            // With autoArrange false only the text is refreshed from the existing tag, for example
            // to update the child count after a result moves.
            if (autoArrange) {
                updateTreeViewSlData(((TreeViewSlTagInfo)node.Tag).id, nr, start);
                updateTreeViewSlTagData(node, nr, start);
            }
            setTreeViewSlNodeText(node);
        }

        // ------
        /// <summary>
        /// Set treeview startlag node text
        /// </summary>
        // ------
        private void setTreeViewSlNodeText(TreeNode node)
        {
            // Example: nr 4, start 10:30 and six result nodes give "4 - 10:30 (6)", with the time
            // in the current culture's short time format.
            node.Text = ((TreeViewSlTagInfo)node.Tag).nr.ToString() + " - " + ((TreeViewSlTagInfo)node.Tag).start.ToShortTimeString() + " (" + node.Nodes.Count.ToString() + ")";
        }

        // ------
        /// <summary>
        /// Update local startlag data, nr and datotid
        /// </summary>
        // ------
        private void updateTreeViewSlData(int id, int nr, DateTime start)
        {
            // Only the saved StartLag data changes here; updateTreeViewSlTagData keeps the node
            // tag in step, and setTreeViewSlNodeText calls both.
            param.startLagList.First(p => p.Id == id).nr = nr;
            param.startLagList.First(p => p.Id == id).dato = start;
            updateTrackSl(id);
        }

        // ------
        /// <summary>
        /// Update treeview startlag node tag, nr and datotid
        /// </summary>
        // ------
        private void updateTreeViewSlTagData(TreeNode node, int nr, DateTime start)
        {
            ((TreeViewSlTagInfo)node.Tag).nr = nr;
            ((TreeViewSlTagInfo)node.Tag).start = start;
        }
        // ----------

        // ------
        /// <summary>
        /// Populate resultatListView ListView
        /// </summary>
        // ------
        private void populateListView()
        {
            // Shows every StartLag, ignoring both the tree selection and the filter box contents.
            populateListView(param.startLagList);
        }

        // ------
        /// <summary>
        /// Populate ListView with filter
        /// </summary>
        // ------
        private void populateListView(int id)
        {
            // Filters are emptied first, so any tree-driven rebuild drops the current filter text.
            clearTsbFilter();
            // An id matching a StartLag shows only that group; 0 or an unknown id falls back to
            // all StartLags.
            if (param.startLagList.Any(p => p.Id == id)) {
                populateListView(param.startLagList.Where(p => p.Id == id).ToList());
                return;
            }
            populateListView();
        }

        // ------
        /// <summary>
        /// Populate ListView
        /// </summary>
        // ------
        private void populateListView(List<StartLag> startLagList)
        {
            Cursor.Current = Cursors.WaitCursor;
            listView.BeginUpdate();
            listView.Items.Clear();
            // Groups follow StartLag nr and rows follow standplass, the same order the tree was
            // built in.
            foreach (StartLag st in startLagList.OrderBy(p => p.nr)) {
                ListViewGroup group = getListViewGroup(st);
                listView.Groups.Add(group);
                foreach (ResultatViewStartLag res in param.resultatListView.Where(p => p.startLagId == st.Id).OrderBy(p => p.standplass)) {
                    listView.Items.Add(getListViewItem(res, st, group));
                }
            }
            listView.EndUpdate();
            tssListCount.Text = listView.Items.Count.ToString();
            Cursor.Current = Cursors.Default;
        }

        // ------
        /// <summary>
        /// Get ListViewGroup
        /// </summary>
        // ------
        private ListViewGroup getListViewGroup(StartLag st)
        {
            // The group Tag holds the StartLag id; Name and Header both combine nr and the short
            // start time.
            return new ListViewGroup() {
                Name = st.nr + " " + st.dato.ToShortTimeString(),
                Header = st.nr + " - " + st.dato.ToShortTimeString(),
                Tag = st.Id
            };
        }

        // ------
        /// <summary>
        /// Get ListViewItem
        /// </summary>
        // ------
        private ListViewItem getListViewItem(ResultatViewStartLag res, StartLag sl, ListViewGroup group)
        {
            // The tag carries the ids cmsListView_Opening needs: the result id, deltId and
            // stevneId for the ovelse exclusion, and the StartLag's hOvId for the ovelse choices.
            return new ListViewItem(res.stevneNavn) {
                Tag = new ListViewTagInfo {
                    id = res.Id,
                    deltId = res.deltakerId,
                    stevneId = res.stevneId,
                    hOvId = sl.HovedOvelseId
                },
                SubItems = {
                    res.standplass.ToString(),
                    res.fnavn,
                    res.enavn,
                    res.klubbNavn,
                    res.ovelseNavn,
                    res.klasseNavn,
                    res.mKlasseNavn1,
                    res.mKlasseNavn2,
                    res.lag1navn,
                    res.lag2navn
                },
                Group = group
            };
        }

        // ------
        /// <summary>
        /// Return current selected tag
        /// </summary>
        // ------
        private int getSelectedNodeTag()
        {
            // Mirrors treeView_AfterSelect: 0 for the root or no selection, otherwise the id of
            // the selected StartLag or of the result node's parent.
            if (treeView.SelectedNode != null) {
                if (treeView.SelectedNode.Parent == null) {
                    return 0;
                }
                else if (treeView.SelectedNode.Level == slNodeLevel) {
                    return ((TreeViewSlTagInfo)treeView.SelectedNode.Tag).id;
                }
                else if (treeView.SelectedNode.Level == resNodeLevel) {
                    return ((TreeViewSlTagInfo)treeView.SelectedNode.Parent.Tag).id;
                }
            }
            return 0;
        }

        // ------
        /// <summary>
        /// Clear filter
        /// </summary>
        // ------
        private void clearTsbFilter()
        {
            // Empty text matches everything in the filtered overload, so this returns the list to
            // tree-driven selection.
            tstFilterStevne.Text = string.Empty;
            tstFilterDeltaker.Text = string.Empty;
            tstFilterKlubb.Text = string.Empty;
            tstFilterOvelse.Text = string.Empty;
            tstFilterKlasse.Text = string.Empty;
            tstFilterMKlasse1.Text = string.Empty;
            tstFilterMKlasse2.Text = string.Empty;
        }
        // -----

        // ------
        /// <summary>
        /// Track changed resultat
        /// </summary>
        // ------
        private void updateTrackRes(int id)
        {
            // Ids are kept once, so repeated edits to the same record send it only once on save.
            if (!changedResTrackList.Contains(id)) {
                changedResTrackList.Add(id);
            }
        }

        // ------
        /// <summary>
        /// Track changed startlag
        /// </summary>
        // ------
        private void updateTrackSl(int id)
        {
            // Same rule for StartLag ids, which tsbSave_Click matches against param.startLagList.
            if (!changedSlTrackList.Contains(id)) {
                changedSlTrackList.Add(id);
            }
        }

        // ----------
        #endregion

        #region Variables
        // ----------
        public PamManager appConfig;
        /// <summary>
        /// The tree has three depths: the root at 0, StartLag nodes at slNodeLevel with a
        /// TreeViewSlTagInfo tag, and result nodes at resNodeLevel with a TreeViewSkiveTagInfo tag;
        /// handlers choose the tag type to cast by checking these depths.
        /// </summary>
        readonly int resNodeLevel = 2;  //level skive
        readonly int slNodeLevel = 1;   //level startlag
        /// <summary>
        /// Created with the form but placed on the tool strip only in the Load handler; its value
        /// is the minute step between StartLag start times.
        /// </summary>
        private NumericUpDown numUpDown = new NumericUpDown();
        SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        int arrId;
        /// <summary>
        /// Loaded once in the constructor and edited in place by every handler; nothing here
        /// reloads it after a save.
        /// </summary>
        ResultatViewManager param;
        /// <summary>
        /// 0 means the root is selected and all StartLags are shown; any other value is the id of
        /// the selected StartLag.
        /// </summary>
        int currTreeSel;
        /// <summary>
        /// Its dato is the first start time when all StartLags are renumbered after a drag.
        /// </summary>
        Stevne firstStevne;
        /// <summary>
        /// Holds the last right-clicked node, read by the tree context menu's opening check and its
        /// update handler.
        /// </summary>
        TreeNode contextNode;
        /// <summary>
        /// Ids of results and StartLags edited since the last save; a non-empty list triggers the
        /// closing prompt.
        /// </summary>
        List<int> changedResTrackList;
        List<int> changedSlTrackList;
        // ----------

        #endregion

    }
}
