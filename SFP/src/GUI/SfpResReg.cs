using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SFP.GUI
{
    /// <summary>
    /// Results-entry form. Controls in Panel2 are rebuilt on each selection, and later handlers
    /// find them by name through Controls.Find, so the name patterns used when building and when
    /// reading must stay identical.
    /// </summary>
    public class SfpResReg : SfpBaseForm
    {
        /// <summary>
        /// Held for the form's lifetime. The result, participant, squad and event-definition
        /// lookups, the table data read and both the single and the multiple result updates in this
        /// class all go directly through this proxy.
        /// </summary>
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        
        /// <summary>
        /// Data binding
        /// </summary>
        private CmnBindData bind;

        /// <summary>
        /// Current ovelseDef
        /// </summary>
        SyneTro.OvelseDef currOvelseDef;

        /// <summary>
        /// Current resultat
        /// </summary>
        SyneTro.Resultat currResultat;

        /// <summary>
        /// Dictionary containing pystevne SB allowed key values
        /// </summary>
        private HashSet<string> baneAllowedKeyVal;

        /// <summary>
        /// Dictionary containing pystevne ST allowed key values
        /// </summary>
        private HashSet<string> feltAllowedKeyVal;

        /// <summary>
        /// Dictionary containing luftgevær allowed key values
        /// </summary>
        private HashSet<string> luftAllowedKeyVal;

        /// <summary>
        /// Class to convert keydown passed as string
        /// </summary>
        private KeysConverter kc;

        /// <summary>
        /// Column 1 start in ovelse box (used for delOvelse numbering)
        /// </summary>
        private int x1OvelseCol;

        /// <summary>
        /// Column 2 start in ovelse box (used for delOvelse names and some totals)
        /// </summary>
        private int x2OvelseCol;

        /// <summary>
        /// Column 3 start in ovelse box (used for serie names)
        /// </summary>
        private int x3OvelseCol;

        /// <summary>
        /// Column 4 start in ovelse box (used for serie results, innerTreff for felt ST)
        /// </summary>
        private int x4OvelseCol;

        /// <summary>
        /// Column 5 start in ovelse box (used for delov results and some totals)
        /// </summary>
        private int x5OvelseCol;

        /// <summary>
        /// Save button startx
        /// </summary>
        private int x6OvelseLagreBtn;

        /// <summary>
        /// Virtual start y in ovelse box (top of linjen "sum)
        /// </summary>
        private int y1OvelseStart;

        /// <summary>
        /// Virtual y distance that each name in header takes in ovelse box
        /// </summary>
        private int y2OvelseHeaderSpace;

        
        /// <summary>
        /// Gap added to currY after the last sub-event or shoot-off block and before the total
        /// inner-hit and sum labels are placed. init sets it to 35, so the totals always sit 35 px
        /// below the last block.
        /// </summary>
        private int y3OvelseBottomSumLine;

        /// <summary>
        /// Y distance from label with del name to first linje in delovelse
        /// </summary>
        private int y1DelOvelseLblDistance;

        /// <summary>
        /// Y distance from first delovelse lbl to first delovelse serie text box
        /// </summary>
        private int y2DelOvelseTxtStartDistance;

        /// <summary>
        /// Y delta from delovelse innerTreff/sum lbl to delovelse text
        /// </summary>
        private int y2DelOvelseTxtLblDelta;

        /// <summary>
        /// Y distance from bottom of delovelse text box to end of this box
        /// </summary>
        private int y3DelOvelseTxtBottomDistance;

        /// <summary>
        /// Font used for ovelse header
        /// </summary>
        private Font fontOvelse;

        /// <summary>
        /// Font used for ovelse updated
        /// </summary>
        private Font fontOppdatert;

        /// <summary>
        /// Font used for delovelse
        /// </summary>
        private Font fontDelOvelse;


        /// <summary>
        /// Controll if constructor is complete
        /// </summary>
        private bool initComplete;

        /// <summary>
        /// Created in the constructor and shared by all three single-result save paths and the
        /// table save. They hand it the filled result after the series are read to build ranking
        /// data, and hand it the result to wipe when the delete box is ticked.
        /// </summary>
        private NorveRo.ResultConv resultCalc;

        /// <summary>
        /// Start column for series in results table
        /// </summary>
        private int cellEditIndexStart;

        /// <summary>
        /// SfpResReg
        /// </summary>
        /// <param name="dbClient">DB client proxy ref</param>
        /// <param name="bind">Data binding ref</param>
        public SfpResReg(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient, ref CmnBindData bind)
        {
            // Stays false until init() has run, so updateCombo1 ignores the SelectedIndexChanged
            // events raised while the combos are bound during construction.
            initComplete = false;
            // Creates the designer controls and hooks their events. Everything after this reads,
            // binds or tests those controls, so it has to run first; the combos and radios would
            // be null otherwise.
            InitializeComponent();
            // The first three grid columns (standplass, name, row label) are read-only, so editing
            // and Enter navigation start at column index 3.
            cellEditIndexStart = 3;

            // Only the reference value is copied from the ref parameter. Later reassignment of the
            // caller's variable does not reach this form, while calls made through the shared
            // proxy object act on the same instance.
            this.dbClient = dbClient;
            // The binding object owns both combo lists. Every list change in this form, whether
            // from a user choice or a server callback, is made through its methods rather than on
            // the combos themselves.
            this.bind = bind;
            // The three key sets start empty and are filled in init. Each series text box's
            // KeyDown handler tests the KeysConverter text of the pressed key against one of them
            // before falling back to its own list of extra keys.
            baneAllowedKeyVal = new HashSet<string>();
            feltAllowedKeyVal = new HashSet<string>();
            luftAllowedKeyVal = new HashSet<string>();
            // One converter serves all three KeyDown filters. It turns KeyData, modifiers
            // included, into the text that is looked up in the allowed sets, so a shifted or
            // keypad key yields a different text than a plain digit or letter.
            kc = new KeysConverter();

            // Built once and reused by every rebuild of the panel, so each new header label shares
            // the same Font object instead of allocating another one per selection.
            fontOvelse = new Font(FontFamily.GenericSerif, 11, FontStyle.Regular);
            // Small sans-serif font for the last-updated label shown beside the save column in all
            // three layouts.
            fontOppdatert = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
            // The sub-event name labels of the target and air layouts use this font; the field
            // layout creates its own font for each sub-event instead.
            fontDelOvelse = new Font(FontFamily.GenericSerif, 10, FontStyle.Regular);

            // A single calculator instance serves every save handler in the form; it is handed the
            // current result object on each call.
            resultCalc = new NorveRo.ResultConv();

            // init() hooks the callback events and binds the combos before the key sets and layout
            // coordinates are filled in. Anything that draws during binding sees zero coordinates.
            init();

            // Only from here on does updateCombo1 act. The setGuiValues call inside init ran
            // updateCombo1 while the flag was still false, so the second list was not loaded for
            // the first squad during construction; it loads on the next selection or mode change.
            initComplete = true;
        }

        /// <summary>
        /// Init
        /// </summary>
        private void init()
        {
            // Any exception in the steps below is logged and construction still completes. The
            // steps after the failing one are skipped, so a failure while binding, for example,
            // leaves all three key sets empty and every layout coordinate at 0.
            try
            {
                // Combos are bound before setGuiValues, because setGuiValues refills the bound
                // lists and relies on the combos to reflect the change.
                registerEvents();
                // Sets display and value members on the first combo and binds it to
                // bind.RegCmbo1List. The combo then shows each entry's Name and returns its Value
                // through SelectedValue, which the rest of the form casts to int.
                bindRegStartLagCmbo();
                // Same binding for the second combo against bind.RegCmbo2List. Its values are
                // result ids, which updateCombo2 casts to int and passes to the server.
                bindRegResultatCmbo();
                // Fills the first list for the checked mode. radStartLag is checked in the
                // designer, so construction always starts in squad mode with the squad list of the
                // current arrangement.
                setGuiValues();

                //SkiveBane allowed keys
                baneAllowedKeyVal.Add("O");
                // Key strings are compared with the output of KeysConverter. Letters are stored in
                // both cases so the lookup succeeds whichever case the converter returns.
                baneAllowedKeyVal.Add("o");
                baneAllowedKeyVal.Add("X");
                baneAllowedKeyVal.Add("x");
                // Digits 9 down to 1 only. Zero is absent from this set and from the keypad list
                // in baneTxt_KeyDown, so a 0 cannot be typed into a target series box; such a shot
                // is written with one of the other accepted characters.
                baneAllowedKeyVal.Add("9");
                baneAllowedKeyVal.Add("8");
                baneAllowedKeyVal.Add("7");
                baneAllowedKeyVal.Add("6");
                baneAllowedKeyVal.Add("5");
                baneAllowedKeyVal.Add("4");
                baneAllowedKeyVal.Add("3");
                baneAllowedKeyVal.Add("2");
                baneAllowedKeyVal.Add("1");
                //Felt-Standard allowed keys
                feltAllowedKeyVal.Add("9");
                // The field set is plain digits, so a field points box takes a whole number typed
                // key by key, such as 48 as two keys; the MaxLength of 2 set by the field builder
                // keeps it to two digits.
                feltAllowedKeyVal.Add("8");
                feltAllowedKeyVal.Add("7");
                feltAllowedKeyVal.Add("6");
                feltAllowedKeyVal.Add("5");
                feltAllowedKeyVal.Add("4");
                feltAllowedKeyVal.Add("3");
                feltAllowedKeyVal.Add("2");
                feltAllowedKeyVal.Add("1");
                // Zero is allowed here, unlike the target and air sets, because field points and
                // inner-hit counts are typed as numbers and a series or count of zero must be
                // enterable.
                feltAllowedKeyVal.Add("0");
                //Luft allowed keys
                luftAllowedKeyVal.Add("X");
                // The air set is the target set without the O marks. This matches
                // luftGetSerieString, which scores only the ten mark, digits and the miss mark and
                // has no inner-hit mark.
                luftAllowedKeyVal.Add("x");
                luftAllowedKeyVal.Add("9");
                luftAllowedKeyVal.Add("8");
                luftAllowedKeyVal.Add("7");
                luftAllowedKeyVal.Add("6");
                luftAllowedKeyVal.Add("5");
                luftAllowedKeyVal.Add("4");
                luftAllowedKeyVal.Add("3");
                luftAllowedKeyVal.Add("2");
                luftAllowedKeyVal.Add("1");

                // Column x positions are cumulative offsets: 25, 95, 220, 275, 330. Changing one
                // width shifts every column to its right.
                x1OvelseCol = 25;
                x2OvelseCol = 70 + x1OvelseCol;
                x3OvelseCol = 125 + x2OvelseCol;
                x4OvelseCol = 55 + x3OvelseCol;
                x5OvelseCol = 55 + x4OvelseCol;
                // An absolute x of 469, not an offset from x5OvelseCol (330). The comment box,
                // status radios, save button and updated label all line up on this column, to the
                // right of the series columns.
                x6OvelseLagreBtn = 469;


                // The y values are relative steps that the layout code adds to a running currY,
                // not absolute positions.
                y1OvelseStart = 5;
                // Vertical step from the header row with the event name, 'Innertreff' and 'Sum'
                // down to the first sub-event block; with the start of 5 the first block begins at
                // 20.
                y2OvelseHeaderSpace = 15;
                y3OvelseBottomSumLine = 35;

                // Worked example for one sub-event of 2 series starting at currY 20: the name
                // label goes at 25, the first text box at 45 with its labels at 48, the second at
                // 71 with labels at 74, currY leaves at 97 and the sub-event sum label sits at
                // 100.
                y1DelOvelseLblDistance = 5;
                y2DelOvelseTxtStartDistance = 20;
                y2DelOvelseTxtLblDelta = 3;
                y3DelOvelseTxtBottomDistance = 26;

            }
            catch (Exception ex)
            {
                // Failures are only logged; the form stays open with whatever part of init
                // completed before the exception.
                errorLog("SFP.GUI.SfpResReg:init: " + ex.ToString());
            }
        }

        /// <summary>
        /// Register events
        /// </summary>
        private void registerEvents()
        {
            try
            {
                // SfpConfig and SfpDbWcfCbHandle expose static events, so these handlers fire for
                // every change they report, whichever screen caused it. The server handlers decide
                // themselves, by mode, change type and selection, and in most cases by
                // arrangement, whether a change touches this form.
                SfpConfig.stevneIdChange += SfpConfig_stevneIdChange;
                // Squad list changes keep the first combo current in squad and table modes.
                SfpDbWcfProxy.SfpDbWcfCbHandle.startLagChange += SfpDbWcfCbHandle_startLagChange;
                // Participant renames update whichever combo shows names in the current mode.
                SfpDbWcfProxy.SfpDbWcfCbHandle.deltakerChange += SfpDbWcfCbHandle_deltakerChange;
                // Result add, update, SbChanged and delete events adjust the result list and, in
                // participant mode, the participant list.
                SfpDbWcfProxy.SfpDbWcfCbHandle.resultatChange += SfpDbWcfCbHandle_resultatChange;
                // Changes to which results belong to a squad keep the second combo of squad mode
                // current.
                SfpDbWcfProxy.SfpDbWcfCbHandle.startLagContChange += SfpDbWcfCbHandle_startLagContChange;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:registerEvents: " + ex.ToString());
            }
        }

        /// <summary>
        /// Keeps the second combo in sync when results are added to or removed from a squad. The
        /// call is marshalled to the UI thread, because WCF callbacks arrive on another thread.
        /// </summary>
        private void SfpDbWcfCbHandle_startLagContChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                // True when the callback runs on a thread other than the one that created the
                // form. Combo, list and panel changes must happen on the UI thread, or Windows
                // Forms raises a cross-thread exception.
                if (this.InvokeRequired)
                {
                    // The delegate points back at this same method, so the posted call re-enters
                    // here with InvokeRequired false and runs the else branch with the original
                    // arguments.
                    WelveVio.dbChange d = new WelveVio.dbChange(SfpDbWcfCbHandle_startLagContChange);
                    // BeginInvoke queues the same handler on the UI thread and returns at once.
                    // The else branch then runs later with the same arguments.
                    BeginInvoke(d, changeType, id, name, extraId1, extraId2);
                }
                else
                {
                    // Only squad mode uses this event. Participant and table modes ignore it even
                    // when the squad in the event matches the one selected.
                    if (changeType == WelveVio.dbChangeType.Deleted && radStartLag.Checked)
                    {                        
                        // extraId1 carries the squad id of the change. Only the squad currently
                        // shown is updated.
                        if (Equals(cmboDrop1.SelectedValue, extraId1)) //Check if the change applies to the currently selected startlag
                        {
                            // The selected result id is kept before the list changes, so the code
                            // can tell afterwards whether the removal moved the selection.
                            int selResId = 0;
                            // SelectedValue is null when the list is empty, so the unboxing cast
                            // runs only when a value is present; selResId stays 0 otherwise.
                            if (cmboDrop2.SelectedValue != null)
                            {
                                selResId = (int)cmboDrop2.SelectedValue;
                            }

                            // A delete needs no display text, so the text argument is empty; the
                            // entry to drop is named by the result id.
                            bind.cmnModifyList(bind.RegCmbo2List, changeType, id, string.Empty);

                            // If the removed entry was the last one, SelectedValue becomes null
                            // and the open entry panel would show a result that no longer exists.
                            if (cmboDrop2.SelectedValue == null) //If this was the last selected number, clear screen
                            {
                                // Removes the entry form of a result that no longer exists. The
                                // combos are left as the list now stands, and nothing is redrawn
                                // until something is selected again.
                                splitContainer1.Panel2.Controls.Clear();
                            }
                            else if (selResId != (int)cmboDrop2.SelectedValue) //If the selected result changed, update the view
                            {
                                // A different SelectedValue means the combo moved to another
                                // result after the removal, so that result's panel is built. If
                                // the same result is still selected, the open panel and any
                                // unsaved typing in it stay untouched.
                                updateCombo2();
                            }
                        }
                    }
                    else if (changeType == WelveVio.dbChangeType.Added && radStartLag.Checked)
                    {
                        if (Equals(cmboDrop1.SelectedValue, extraId1))
                        {
                            // Two server reads build the display text: the result supplies the
                            // participant id and standplass, the participant supplies the names.
                            // If either read returned null, the NullReferenceException would be
                            // logged by the catch and the list left unchanged.
                            SyneTro.Resultat tmp = dbClient.getResultatById(id);
                            SyneTro.Deltaker del = dbClient.getDeltakerById(tmp.DeltakerId);
                            // The code checks whether the list was empty before the add. Only then
                            // does a new first item need an explicit redraw, because an existing
                            // selection is left alone.
                            bool updCombo2 = false;
                            // An empty list has a null SelectedValue; that is the only case in
                            // which the add itself must lead to a redraw, because otherwise the
                            // current selection and panel are kept.
                            if (cmboDrop2.SelectedValue == null)
                            {
                                updCombo2 = true;
                            }                            

                            // Display text is "standplass - last name, first name". The same
                            // format is built in resultatChange, so the two must agree.
                            bind.cmnModifyList(bind.RegCmbo2List, changeType, id, tmp.standplass.ToString() + " - " + del.enavn + ", " + del.fnavn);

                            // Re-checked after the add, so the panel is built only if the new
                            // entry actually became the selection.
                            if (updCombo2 && cmboDrop2.SelectedValue != null) //First result registered, update the view
                            {
                                updateCombo2();
                            }


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Applies result changes from the server to whichever combo mode is active. The meaning of
        /// name and extraId1/extraId2 depends on the change type.
        /// </summary>
        private void SfpDbWcfCbHandle_resultatChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    WelveVio.dbChange d = new WelveVio.dbChange(SfpDbWcfCbHandle_resultatChange);
                    BeginInvoke(d, changeType, id, name, extraId1, extraId2);
                }
                else
                {
                    // An id of -1 carries no single result and is ignored.
                    if(id == -1)
                    {
                        return;
                    }
                    // Four change types are handled below: Added, Updated, SbChanged and Deleted.
                    // Any other type falls through all branches and changes nothing.
                    if (changeType == WelveVio.dbChangeType.Added)
                    {
                        // For Added, extraId1 is compared with the current arrangement id, so
                        // results from other arrangements are dropped.
                        if(extraId1 != arrId)
                        {
                            return;
                        }
                        // Only squad and participant modes react. In table mode an added result
                        // touches neither combo, and the grid stays as built until it is rebuilt.
                        if (radStartLag.Checked)
                        {
                            // In squad mode, name holds the squad id as text. int.Parse throws on
                            // non-numeric text, and the outer catch then logs and ends the
                            // handler. No squad chosen (Mono's combo drops its selection when
                            // its list changes) matches none.
                            if (!Equals(cmboDrop1.SelectedValue, int.Parse(name)))
                            {
                                return;
                            }
                            // Reads the result for its standplass and participant id, then the
                            // participant for the names shown in the entry, so the entry reads the
                            // same as one added by the squad-content handler.
                            SyneTro.Resultat res = dbClient.getResultatById(id);
                            SyneTro.Deltaker del = dbClient.getDeltakerById(res.DeltakerId);
                            bind.cmnModifyList(bind.RegCmbo2List, changeType, id, res.standplass.ToString() + " - " + del.enavn + ", " + del.fnavn);
                        }else if (radDeltaker.Checked)
                        {
                            // The result is read before any test, because the participant id that
                            // decides which branch runs is only known from it.
                            SyneTro.Resultat res = dbClient.getResultatById(id);
                            if (cmboDrop1.SelectedValue != null)
                            {
                                // In participant mode, a result for another participant only needs
                                // that participant added to the first combo if missing. The second
                                // combo lists the selected participant's results only.
                                if ((int)cmboDrop1.SelectedValue != res.DeltakerId)
                                {
                                    // cmnIdExist stops a participant with several results from
                                    // being listed more than once in the first combo when another
                                    // of their results arrives.
                                    if(!bind.cmnIdExist(bind.RegCmbo1List, res.DeltakerId))
                                    {
                                        SyneTro.Deltaker del = dbClient.getDeltakerById(res.DeltakerId);
                                        bind.cmnModifyList(bind.RegCmbo1List, changeType, del.Id, del.enavn + ", " + del.fnavn);
                                    }
                                    // After listing the participant the handler stops here: the
                                    // result is not added to the second combo, because that combo
                                    // shows the results of a different, selected participant.
                                    return;
                                }
                            }
                            else
                            {
                                // With no participant selected, the participant is added to the
                                // first combo and the code continues below, so the result is also
                                // added to the second combo.
                                SyneTro.Deltaker del = dbClient.getDeltakerById(res.DeltakerId);
                                bind.cmnModifyList(bind.RegCmbo1List, changeType, del.Id, del.enavn + ", " + del.fnavn);
                            }
                            // Two further reads give the event name and the squad number for the
                            // 'navn [nr]' entry text. If getStartLagById returned null, reading nr
                            // would throw and the catch would log it with nothing added.
                            SyneTro.OvelseDef ov = dbClient.getOvelseDefById(res.OvelseDefId);
                            int innerStNr = dbClient.getStartLagById(res.startLagId).nr;
                            // Display text is "event name [squad nr]", the same format used in the
                            // Updated branch below.
                            bind.cmnModifyList(bind.RegCmbo2List, changeType, id, ov.navn + " [" + innerStNr.ToString() + "]");
                        }
                    }
                    else if (changeType == WelveVio.dbChangeType.Updated)
                    {
                        // For Updated, extraId1 acts as a flag, and only the value 1 is handled
                        // here.
                        if (extraId1 != 1) //Check that it is res that has updated
                        {
                            return;
                        }
                        // In squad mode, name carries the squad that the updated result now
                        // belongs to.
                        if (radStartLag.Checked)
                        {
                            int newStLag = 0;
                            // TryParse is used here, unlike the Added branch, so a non-numeric
                            // name is skipped quietly instead of raising.
                            if (int.TryParse(name, out newStLag))
                            {
                                // Updates for results in other squads are ignored; the shown
                                // squad's list only gets the text of its own entry refreshed.
                                if (!Equals(cmboDrop1.SelectedValue, newStLag))
                                {
                                    return;
                                }
                                // The update rereads the result and participant, so a changed
                                // standplass or participant name appears in the entry.
                                SyneTro.Resultat res = dbClient.getResultatById(id);
                                SyneTro.Deltaker del = dbClient.getDeltakerById(res.DeltakerId);
                                bind.cmnModifyList(bind.RegCmbo2List, changeType, id, res.standplass.ToString() + " - " + del.enavn + ", " + del.fnavn);
                            }
                        }else if (radDeltaker.Checked)
                        {
                            // For Updated in participant mode, extraId2 carries the participant
                            // id.
                            if(!Equals(cmboDrop1.SelectedValue, extraId2))
                            {
                                return;
                            }
                            // Rebuilds the 'event [squad nr]' text, so a result moved to another
                            // squad shows its new squad number.
                            SyneTro.Resultat res = dbClient.getResultatById(id);
                            SyneTro.OvelseDef ov = dbClient.getOvelseDefById(res.OvelseDefId);
                            int innerStNr = dbClient.getStartLagById(res.startLagId).nr;
                            bind.cmnModifyList(bind.RegCmbo2List, changeType, id, ov.navn + " [" + innerStNr.ToString() + "]");
                        }
                    }
                    else if (changeType == WelveVio.dbChangeType.SbChanged)
                    {
                        int newStLag;
                        // SbChanged is shown as an Updated entry, so the list replaces the text in
                        // place instead of adding a duplicate.
                        if (id > 0 && radStartLag.Checked && int.TryParse(name, out newStLag))
                        {
                            // Only a change for the squad on display is shown; for others the
                            // handler returns without a server read.
                            if (!Equals(cmboDrop1.SelectedValue, newStLag))
                            {
                                return;
                            }
                            SyneTro.Resultat res = dbClient.getResultatById(id);
                            SyneTro.Deltaker del = dbClient.getDeltakerById(res.DeltakerId);
                            bind.cmnModifyList(bind.RegCmbo2List, WelveVio.dbChangeType.Updated, id, res.standplass.ToString() + " - " + del.enavn + ", " + del.fnavn);
                        }
                    }
                    else if (changeType == WelveVio.dbChangeType.Deleted)
                    {                        
                        // Deletes are handled in squad and participant modes; table mode ignores
                        // them.
                        if (radStartLag.Checked)
                        {                            
                            if (!Equals(cmboDrop1.SelectedValue, int.Parse(name)))
                            {
                                return;
                            }
                            // When the removal empties the list, the entry panel is cleared so it
                            // no longer shows the deleted result.
                            bind.cmnModifyList(bind.RegCmbo2List, changeType, id, name);
                            if (cmboDrop2.SelectedValue == null)
                            {
                                splitContainer1.Panel2.Controls.Clear();
                            }
                        }else if (radDeltaker.Checked)
                        {
                            // extraId2 is compared with the selected participant; only then does
                            // the second combo lose the entry and possibly its panel.
                            if (Equals(cmboDrop1.SelectedValue, extraId2))
                            {
                                bind.cmnModifyList(bind.RegCmbo2List, changeType, id, string.Empty);
                                if (cmboDrop2.SelectedValue == null)
                                {
                                    splitContainer1.Panel2.Controls.Clear();
                                }
                            }
                            // The participant stays in the first combo only while they still have
                            // a result in this competition. Once the last one is gone, the entry
                            // is removed.
                            bool hasRes = dbClient.checkResultatByStevneDeltaker(stevneId, extraId2);
                            // The server check runs for every delete in participant mode,
                            // including deletes of results for a participant who is not currently
                            // selected.
                            if (!hasRes)
                            {
                                // Removes the participant entry, named by extraId2; the empty text
                                // plays no part in a delete.
                                bind.cmnModifyList(bind.RegCmbo1List, changeType, extraId2, string.Empty);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:SfpDbWcfCbHandle_resultatChange: " + ex.ToString());
            }
        }
                

        /// <summary>
        /// Updates display names when a participant changes. In participant mode the name is in the
        /// first combo, in squad mode in the second.
        /// </summary>
        private void SfpDbWcfCbHandle_deltakerChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    WelveVio.dbChange d = new WelveVio.dbChange(SfpDbWcfCbHandle_deltakerChange);
                    BeginInvoke(d, changeType, id, name, extraId1, extraId2);
                }
                else
                {
                    // In participant mode only Updated is acted on; added and deleted participants
                    // are not handled by this event.
                    if (radDeltaker.Checked)
                    {
                        if(changeType == WelveVio.dbChangeType.Updated)
                        {
                            // The name from the event replaces the entry text as it arrives, so
                            // the first combo shows whatever form the server sends.
                            bind.cmnModifyList(bind.RegCmbo1List, changeType, id, name);
                            return;
                        }
                    }else if (radStartLag.Checked) {

                        // Squad mode applies the update to the second combo; table mode is not
                        // handled here.
                        if (changeType == WelveVio.dbChangeType.Updated)
                        {
                            bind.cmnModifyList(bind.RegCmbo2List, changeType, id, name);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:SfpDbWcfCbHandle_deltakerChange: " + ex.ToString());
            }
        }

        /// <summary>
        /// Squad list changes matter only in the modes whose first combo lists squads. Participant
        /// mode ignores them.
        /// </summary>
        private void SfpDbWcfCbHandle_startLagChange(WelveVio.dbChangeType changeType, int id, string name, int extraId1, int extraId2)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    WelveVio.dbChange d = new WelveVio.dbChange(SfpDbWcfCbHandle_startLagChange);
                    BeginInvoke(d, changeType, id, name, extraId1, extraId2);
                }
                else
                {
                    // Participant mode lists participants, not squads, so squad events are
                    // dropped. Both squad mode and table mode continue below, since both list
                    // squads in the first combo.
                    if (radDeltaker.Checked)
                    {
                        return;
                    }
                    else
                    {
                        // extraId1 carries the arrangement id. Events for other arrangements are
                        // dropped.
                        if (extraId1 != arrId) //Check that current arrId match
                        {
                            return;
                        }

                        // Added, Updated and Deleted each pass the event's id and name straight to
                        // the first list with the same change type; only the arrangement change
                        // rebuilds the list.
                        if (changeType == WelveVio.dbChangeType.Added)
                        {
                            bind.cmnModifyList(bind.RegCmbo1List, changeType, id, name);
                        }
                        else if (changeType == WelveVio.dbChangeType.Updated)
                        {
                            bind.cmnModifyList(bind.RegCmbo1List, changeType, id, name);
                        }
                        else if (changeType == WelveVio.dbChangeType.arrIdChanged) //Arrangement id changed, need to reinit with new id.
                        {
                            // When the arrangement changes, the whole squad list is rebuilt
                            // instead of patching single entries.
                            bind.initRegStStartLag(arrId);
                        }
                        else if (changeType == WelveVio.dbChangeType.Deleted)
                        {
                            // Deleting uses the same list call with the Deleted type.
                            bind.cmnModifyList(bind.RegCmbo1List, changeType, id, name);                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:SfpDbWcfCbHandle_startLagChange: " + ex.ToString());
            }
        }
        

        /// <summary>
        /// A new competition id redraws the whole screen for the current mode.
        /// </summary>
        private void SfpConfig_stevneIdChange(int id, int arrId, string str)
        {
            try
            {
                // The arguments are not used: setGuiValues reads the form's own arrId member, not
                // the parameter of the same name, then clears Panel2 and reloads both lists for
                // the checked mode.
                setGuiValues();
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:SfpConfig_stevneIdChange: " + ex.ToString());
            }
        }

        /// <summary>
        /// Bind registrering cmobox startlag
        /// </summary>
        public void bindRegStartLagCmbo()
        {
            try
            {
                // DisplayMember and ValueMember are set before DataSource, so the binding picks
                // them up on first fill.
                cmboDrop1.DisplayMember = "Name";
                cmboDrop1.ValueMember = "Value";
                // The combo keeps the list object passed here. If bind later assigned a different
                // list object to RegCmbo1List, this combo would keep showing the old one.
                cmboDrop1.DataSource = bind.RegCmbo1List;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:bindRegStartLagCmbo: " + ex.ToString());
            }
        }

        /// <summary>
        /// Bind registrering cmobox result
        /// </summary>
        public void bindRegResultatCmbo()
        {
            try
            {
                cmboDrop2.DisplayMember = "Name";
                cmboDrop2.ValueMember = "Value";
                // The second combo stays bound to this list object; setGuiValues clears it in
                // place rather than rebinding the combo.
                cmboDrop2.DataSource = bind.RegCmbo2List;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:bindRegResultatCmbo: " + ex.ToString());
            }
        }

        /// <summary>
        /// cmboDrop1_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmboDrop1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs for user choices and for list refills alike; in both cases the old panel goes
            // before anything new is loaded.
            try
            {
                // The old entry panel is cleared first, so a squad or participant switch never
                // leaves controls bound to the previous result.
                splitContainer1.Panel2.Controls.Clear();
                // Loads the second list or the grid for the new choice, depending on the mode.
                updateCombo1();
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:cmboDrop1_SelectedIndexChanged: " + ex.ToString());
            }
        }

        /// <summary>
        /// Acts on the first combo's current value in the active mode: loads the second list and
        /// shows its selected result, or builds the squad grid in table mode. Called from the combo
        /// event and from setGuiValues.
        /// </summary>
        private void updateCombo1()
        {
            try
            {
                // Skips the calls raised while the constructor binds data, and the ones with an
                // empty list.
                if (cmboDrop1.SelectedValue != null && initComplete)
                {                    
                    // The three mode radios share Panel1, so exactly one is checked and at most
                    // one branch runs.
                    if (radStartLag.Checked) //Update to deltaker
                    {
                        //Initiate Resultat
                        bind.initRegStartLagResultat((int)cmboDrop1.SelectedValue);
                        // Called directly after the refill, so the panel matches whatever the
                        // second combo now selects, whether or not the refill raised its own
                        // selection event.
                        updateCombo2();
                    }
                    else if (radDeltaker.Checked) //Update to øvelse
                    {
                        //Init øvelsedef
                        bind.initRegDeltakerOvelseDefByArrId(arrId, (int)cmboDrop1.SelectedValue);
                        // Refills the second list for the selected participant and the current
                        // arrangement, then shows the selected entry.
                        updateCombo2();
                    }
                    else if (radStartLagTable.Checked) //Update to table
                    {
                        // One server call returns the ranking id, series count and all shooter
                        // rows for the squad, which baneCreateInputTable turns into the grid.
                        SyneTro.ResultatViewResTable param = dbClient.getResViewResTableData((int)cmboDrop1.SelectedValue);
                        // The table view is built only for field-event squads. Any other ranking
                        // type leaves the panel empty.
                        if(param.rangId != WelveVio.Globals.RangeringFeltId)
                        {
                            return;
                        }
                        // Builds the grid with its save button and publish checkbox in Panel2.
                        baneCreateInputTable(param);
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:updateCombo1: " + ex.ToString());
            }
        }

        private void cmboDrop2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Every index change, including those caused by list refills, fetches the result
                // again from the server and rebuilds the panel, discarding unsaved typing in the
                // old one.
                updateCombo2();
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:cmboDrop2_SelectedIndexChanged: " + ex.ToString());
            }
        }

        private void updateCombo2()
        {
            try
            {                
                // Null when the list is empty; nothing is fetched or drawn then.
                if (cmboDrop2.SelectedValue != null)
                {
                    // Loads the result together with its event definition and ranking type. The
                    // ranking id chooses between the target, field and air layouts.
                    SyneTro.CalcResultReg currParams = dbClient.getCalcResRegParamsByResId((int)cmboDrop2.SelectedValue);
                    // A missing result leaves the panel as it was, with nothing drawn.
                    if(currParams.resultat == null)
                    {
                        return;
                    }
                    // A ranking id matching none of the three leaves Panel2 as it was, since only
                    // the three builders clear it.
                    if (currParams.hoOvelse.RangeringId == WelveVio.Globals.RangeringBaneId)
                    {
                        baneCreateOvelseDefObjects(currParams.ovelseDef, currParams.resultat);
                    }
                    else if (currParams.hoOvelse.RangeringId == WelveVio.Globals.RangeringFeltId)
                    {
                        feltCreateOvelseDefObjects(currParams.ovelseDef, currParams.resultat);
                    }
                    else if (currParams.hoOvelse.RangeringId == WelveVio.Globals.RangeringLuftId)
                    {
                        luftCreateOvelseDefObjects(currParams.ovelseDef, currParams.resultat);
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:updateCombo2: " + ex.ToString());
            }
        }

        private void radStartLag_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Both the radio being cleared and the one being checked raise CheckedChanged, so
                // one click can run setGuiValues twice; the mode tests inside read the radios'
                // current Checked values each time.
                setGuiValues();
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:radStartLag_CheckedChanged: " + ex.ToString());
            }
        }

        private void radStartLagTable_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                setGuiValues();
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:radStartLagTable_CheckedChanged: " + ex.ToString());
            }
        }

        private void radDeltaker_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same reload as the other two radios; which labels and list appear is decided
                // inside setGuiValues.
                setGuiValues();
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:radDeltaker_CheckedChanged: " + ex.ToString());
            }
        }

        /// <summary>
        /// Sets the labels for the chosen mode and reloads the first combo. Clearing the second
        /// list first keeps stale results out while the new list loads.
        /// </summary>
        private void setGuiValues()
        {
            try
            {
                // Clears the old panel before the lists change, so no entry form stays tied to a
                // result from the previous mode.
                splitContainer1.Panel2.Controls.Clear();
                if (radStartLag.Checked)
                {
                    lblResRegCmbo1.Text = "Startlag:";
                    lblResRegCmbo2.Text = "Skivenr:";
                    // Re-enabled here because table mode disables it.
                    cmboDrop2.Enabled = true;
                    // Emptied before the first list reloads, so results of the previous squad or
                    // participant are not offered during the reload.
                    bind.RegCmbo2List.Clear();
                    // Fills the first combo with the squads of the current arrangement.
                    bind.initRegStStartLag(arrId);
                    // Called explicitly so the second list loads even if the refill leaves the
                    // selection where it was and raises no event; the initComplete check inside
                    // still blocks it during construction.
                    updateCombo1();
                }else if (radStartLagTable.Checked)
                {
                    lblResRegCmbo1.Text = "Startlag:";
                    // Table mode needs no second label, since one grid shows all rows of the
                    // squad.
                    lblResRegCmbo2.Text = string.Empty;
                    bind.RegCmbo2List.Clear();
                    // Table mode shows all results of a squad at once, so the second combo is
                    // turned off.
                    cmboDrop2.Enabled = false;
                    // Same squad list as squad mode; only what happens after a squad is chosen
                    // differs.
                    bind.initRegStStartLag(arrId);
                    updateCombo1();
                }
                else if (radDeltaker.Checked)
                {
                    lblResRegCmbo1.Text = "Deltaker:";
                    // Matches the 'event [squad nr]' text the result handler builds for this mode.
                    lblResRegCmbo2.Text = "Øvelse [Startlagnr]:";
                    cmboDrop2.Enabled = true;
                    bind.RegCmbo2List.Clear();
                    // Fills the first combo with participants for the current arrangement instead
                    // of squads.
                    bind.initRegDistDeltakerResultatByArrId(arrId);
                    updateCombo1();
                }
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:setGuiValues: " + ex.ToString());
            }
        }

        /// <summary>
        /// Create input table for baneskyting results
        /// </summary>
        /// <param name="param"></param>
        private void baneCreateInputTable(SyneTro.ResultatViewResTable param)
        {
            try
            {
                // The grid is built first with one column per series. Rows are then filled with a
                // column count that must match that number.
                DataGridView dataView = createDataGridView(param.seriesCount);
                // The grid goes in by ref, but getStartLagRes only adds rows to the same object.
                // If createDataGridView had returned null, the row fill would log its own error
                // and the next grid access here would throw into this catch.
                getStartLagRes(param.resultResTableSlList, ref dataView, param.seriesCount);
                splitContainer1.Panel2.Controls.Clear();
                // With x1OvelseCol 25 and y1OvelseStart 5, the grid sits at (15, 15).
                dataView.Location = new Point(x1OvelseCol - 10, y1OvelseStart + 10);
                splitContainer1.Panel2.Controls.Add(dataView);
                // Mono sizes the auto-sized grid only when it paints, and the controls below are placed by its size.
                dataView.Refresh();
                Button btnLagre = new Button();
                btnLagre.Text = "&Lagre";
                btnLagre.Width = 75;
                btnLagre.Height = 23;
                // Placed under the grid, right-aligned with a 32 px inset: a 500 px wide grid at x
                // 15 puts the button at 15 + 500 - 75 - 32 = 408, with its top at 15 plus the
                // grid's height.
                btnLagre.Location = new Point(dataView.Location.X + dataView.Width - btnLagre.Width - 32, y1OvelseStart + 10 + dataView.Height);
                // The button is new each time, so removing the handler first has no effect. It
                // only guards against a double hookup.
                btnLagre.Click -= new System.EventHandler(btnTableLagre_Click);
                btnLagre.Click += new System.EventHandler(btnTableLagre_Click);
                splitContainer1.Panel2.Controls.Add(btnLagre);
                CheckBox chkPub = new CheckBox();
                chkPub.Name = "chkPublish";
                chkPub.Text = "Ikke publiser";
                // The checkbox is found by its name chkPublish at save time. Ticking it saves the
                // rows as not published.
                chkPub.Location = new Point(dataView.Location.X + dataView.Width - btnLagre.Width - 120, y1OvelseStart + 10 + dataView.Height);
                // The checkbox sits 120 - 32 = 88 px left of the button on the same row, so at x
                // 320 in the 500 px example.
                splitContainer1.Panel2.Controls.Add(chkPub);
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:baneCreateInputTable: " + ex.ToString());
            }
        }

        /// <summary>
        /// Saves the whole table. Each shooter has two rows: type 1 holds points, type 2 holds
        /// inner hits. Rows are read in grid order, so a points row is always read before its
        /// inner-hit row.
        /// </summary>
        private void btnTableLagre_Click(object sender, EventArgs e)
        {
            try
            {
                // Shown while the rows are read and sent. The invalid-value returns, the success
                // path and the catch each restore the default cursor.
                Cursor.Current = Cursors.WaitCursor;
                // Must match colBase in getStartLagRes and cellEditIndexStart, which all point to
                // the first series column.
                int firstResIx = 3;
                // Found by name across the form. Panel2 is cleared before each build, so the only
                // control named dataView is the current grid.
                DataGridView view = (DataGridView)Controls.Find("dataView", true)[0];
                if (view == null)
                {
                    return;
                }
                // The checkbox reads "do not publish", so a tick gives a false publish status.
                bool ptStatus = !((CheckBox)Controls.Find("chkPublish", true)[0]).Checked;
                // Collects one result per shooter in grid order. Sent in a single call after every
                // row has passed its checks.
                List<SyneTro.Resultat> lst = new List<SyneTro.Resultat>();

                // Running points total of the current shooter; reset at the start of each points
                // row.
                int totVal = 0;
                SyneTro.Resultat currRes;
                int perSerieVal = 0;
                int perTotal = 0;
                // Parsed value of the current inner-hit cell, or -1 when the text is not a number.
                int innerTi = 0;

                // Shared across rows and never reset, so the first invalid cell makes the end of
                // its row show the message and return without sending anything.
                bool error = false;
                foreach (DataGridViewRow dr in view.Rows)
                {
                    // Every row comes from getStartLagRes, which tags cell 0 with a TableInfo:
                    // rowType 1 is the points row and 2 the inner-hit row of the same result id.
                    TableInfo ti = (TableInfo)dr.Cells[0].Tag;
                    // A points row starts with a freshly loaded result whose series fields are
                    // cleared, so the values are rebuilt only from the grid.
                    if (ti.rowType == 1) //total row
                    {
                        // Read fresh from the server, so fields the grid does not hold, such as
                        // the DNF, DNS and DSQ flags and the comment, keep their stored values.
                        currRes = dbClient.getResultatById(ti.id);
                        clearResult(currRes);
                        // Both counters restart for each shooter; perSerieVal is rewritten by
                        // every parse.
                        totVal = 0;
                        perSerieVal = 0;
                        // x covers only the series columns: with seriesCount 6, x runs from 3 to 8
                        // and the sum column at index 9 is not read.
                        for (int x = firstResIx; x < firstResIx + ti.seriesCount; x++) //series
                        {
                            string strVal = string.Empty;
                            // Only cells tagged with a sub-event number (1 to 8) are read.
                            // Untagged cells beyond the defined series are skipped.
                            if(dr.Cells[x].Tag != null)
                            {
                                // A cell whose Value was never set is null, which counts as 0 just
                                // like an empty string.
                                if (dr.Cells[x].Value != null)
                                {
                                    strVal = dr.Cells[x].Value.ToString();
                                    // A blank cell counts as 0, so an unshot series saves as zero
                                    // and does not block the save.
                                    if (strVal.Equals(string.Empty))
                                    {
                                        strVal = "0";
                                    }
                                }
                                else
                                {
                                    strVal = "0";
                                }
                                
                                if (!int.TryParse(strVal, out perSerieVal))
                                {
                                    perSerieVal = -1;
                                }
                                // A valid value lies in 0..perSerie, which comes from maxPerSerie
                                // for this row. -1 marks text that is not a number, so it fails
                                // the same check.
                                if (perSerieVal >= 0 && perSerieVal <= ti.perSerie)
                                {
                                    // The row total grows only after the range test, so an invalid
                                    // cell adds nothing; the error flag then stops the save at the
                                    // end of the row.
                                    totVal += perSerieVal;

                                    // The cell tag picks the sub-event. Each value is added to
                                    // that sub-event's delimited string and its sum. Example:
                                    // values 48 and 50 under tag 1 give "48;50;" with sum 98.
                                    if ((int)dr.Cells[x].Tag == 1)
                                    {
                                        // Each branch appends to its own sub-event's string and
                                        // adds to its own sum; the sub-event number comes from the
                                        // tag set by updateCellValue when the grid was filled.
                                        currRes.delsumDelOvelse1 = currRes.delsumDelOvelse1 + perSerieVal.ToString() + txtBomDelim;
                                        currRes.sumDelOvelse1 += perSerieVal;
                                    }
                                    else if ((int)dr.Cells[x].Tag == 2)
                                    {
                                        currRes.delsumDelOvelse2 = currRes.delsumDelOvelse2 + perSerieVal.ToString() + txtBomDelim;
                                        currRes.sumDelOvelse2 += perSerieVal;
                                    }
                                    else if ((int)dr.Cells[x].Tag == 3)
                                    {
                                        currRes.delsumDelOvelse3 = currRes.delsumDelOvelse3 + perSerieVal.ToString() + txtBomDelim;
                                        currRes.sumDelOvelse3 += perSerieVal;
                                    }
                                    else if ((int)dr.Cells[x].Tag == 4)
                                    {
                                        currRes.delsumDelOvelse4 = currRes.delsumDelOvelse4 + perSerieVal.ToString() + txtBomDelim;
                                        currRes.sumDelOvelse4 += perSerieVal;
                                    }
                                    else if ((int)dr.Cells[x].Tag == 5)
                                    {
                                        currRes.delsumDelOvelse5 = currRes.delsumDelOvelse5 + perSerieVal.ToString() + txtBomDelim;
                                        currRes.sumDelOvelse5 += perSerieVal;
                                    }
                                    else if ((int)dr.Cells[x].Tag == 6)
                                    {
                                        currRes.delsumDelOvelse6 = currRes.delsumDelOvelse6 + perSerieVal.ToString() + txtBomDelim;
                                        currRes.sumDelOvelse6 += perSerieVal;
                                    }
                                    else if ((int)dr.Cells[x].Tag == 7)
                                    {
                                        currRes.delsumDelOvelse7 = currRes.delsumDelOvelse7 + perSerieVal.ToString() + txtBomDelim;
                                        currRes.sumDelOvelse7 += perSerieVal;
                                    }
                                    else if ((int)dr.Cells[x].Tag == 8)
                                    {
                                        currRes.delsumDelOvelse8 = currRes.delsumDelOvelse8 + perSerieVal.ToString() + txtBomDelim;
                                        currRes.sumDelOvelse8 += perSerieVal;
                                    }
                                }
                                else
                                {
                                    // The cell keeps its text in the grid, so the user can correct
                                    // it after the message and save again.
                                    error = true;
                                }
                            }                            
                        }

                        // One bad value anywhere stops the whole save. Nothing is sent, because
                        // the list is sent only after the loop.
                        if (error)
                        {
                            Cursor.Current = Cursors.Default;
                            // Rows already collected in lst are discarded with the list; the
                            // server receives nothing from this click.
                            MessageBox.Show("En eller flere av verdiene er ikke gyldige. Resultatene er ikke lagret.");
                            return;
                        }
                        // Shown in the grid's sum column before anything is sent, so the new total
                        // appears even if the later server call fails.
                        dr.Cells[firstResIx + ti.seriesCount].Value = totVal;
                        currRes.totsum = totVal;
                        // The ranking series are worked out from the per-sub-event strings just
                        // built, so this call must come after the loop.
                        resultCalc.saveRangSeries(currRes, ti.seriesCount, ti.seriePerRang);

                        // Cleared so the result no longer counts as untouched; createStatusButtons
                        // uses statinit to default a new result to 'Publiser'.
                        currRes.statinit = false;
                        // A DNF, DNS or DSQ status overrides publish: both publish flags are
                        // cleared so the shooter is not listed as complete.
                        if (!(currRes.statdnf || currRes.statdns || currRes.statdsq))
                        {
                            // Example: ptStatus false, from a ticked 'Ikke publiser' box, gives
                            // statincomplete true and statcomplete false; an unticked box gives
                            // the reverse.
                            currRes.statincomplete = !ptStatus;
                            currRes.statcomplete = ptStatus;
                        }
                        else
                        {
                            currRes.statincomplete = false;
                            currRes.statcomplete = false;
                        }
                        // Added only after all checks of the points row, so the inner-hit row that
                        // follows can find it by id.
                        lst.Add(currRes);
                    }
                    else if (ti.rowType == 2 && lst.Any(p => p.Id == ti.id)) //innerTreff row and total row is to be saved.
                    {                        
                        // Inner-hit totals restart for each shooter.
                        innerTi = 0;
                        perTotal = 0;
                        for (int x = firstResIx; x < firstResIx + ti.seriesCount; x++) //series
                        {
                            string strVal = string.Empty;
                            if(dr.Cells[x].Tag != null)
                            {
                                if (dr.Cells[x].Value != null)
                                {
                                    strVal = dr.Cells[x].Value.ToString();
                                    if (strVal.Equals(string.Empty))
                                    {
                                        strVal = "0";
                                    }
                                }
                                else
                                {
                                    strVal = "0";
                                }
                                
                                if (!int.TryParse(strVal, out innerTi))
                                {
                                    innerTi = -1;
                                }
                                // Inner hits are checked against skuddPerSerie, since there can be
                                // no more inner hits than shots in a series.
                                if (innerTi >= 0 && innerTi <= ti.perSerie)
                                {
                                    perTotal += innerTi;

                                    // The inner-hit row appends to the inner-hit strings that were
                                    // cleared for this result when its points row was read, so
                                    // they hold one value per tagged column.
                                    if ((int)dr.Cells[x].Tag == 1)
                                    {
                                        // lst.First finds the result added by the points row just
                                        // above; the Any test in the else-if guarantees it exists.
                                        currRes = lst.First(p => p.Id == ti.id);
                                        currRes.innertreffDelOvelse1 = currRes.innertreffDelOvelse1 + innerTi.ToString() + txtBomDelim;
                                    }
                                    else if ((int)dr.Cells[x].Tag == 2)
                                    {
                                        currRes = lst.First(p => p.Id == ti.id);                                        
                                        currRes.innertreffDelOvelse2 = currRes.innertreffDelOvelse2 + innerTi.ToString() + txtBomDelim;
                                    }
                                    else if ((int)dr.Cells[x].Tag == 3)
                                    {
                                        currRes = lst.First(p => p.Id == ti.id);                                        
                                        currRes.innertreffDelOvelse3 = currRes.innertreffDelOvelse3 + innerTi.ToString() + txtBomDelim;
                                    }
                                    else if ((int)dr.Cells[x].Tag == 4)
                                    {
                                        currRes = lst.First(p => p.Id == ti.id);                                        
                                        currRes.innertreffDelOvelse4 = currRes.innertreffDelOvelse4 + innerTi.ToString() + txtBomDelim;
                                    }
                                    else if ((int)dr.Cells[x].Tag == 5)
                                    {
                                        currRes = lst.First(p => p.Id == ti.id);                                        
                                        currRes.innertreffDelOvelse5 = currRes.innertreffDelOvelse5 + innerTi.ToString() + txtBomDelim;
                                    }
                                    else if ((int)dr.Cells[x].Tag == 6)
                                    {
                                        currRes = lst.First(p => p.Id == ti.id);                                        
                                        currRes.innertreffDelOvelse6 = currRes.innertreffDelOvelse6 + innerTi.ToString() + txtBomDelim;
                                    }
                                    else if ((int)dr.Cells[x].Tag == 7)
                                    {
                                        currRes = lst.First(p => p.Id == ti.id);                                        
                                        currRes.innertreffDelOvelse7 = currRes.innertreffDelOvelse7 + innerTi.ToString() + txtBomDelim;
                                    }
                                    else if ((int)dr.Cells[x].Tag == 8)
                                    {
                                        currRes = lst.First(p => p.Id == ti.id);                                        
                                        currRes.innertreffDelOvelse8 = currRes.innertreffDelOvelse8 + innerTi.ToString() + txtBomDelim;
                                    }
                                }
                                else
                                {
                                    error = true;
                                }
                            }    
                        }

                        // Same abort as for points: rows already collected in lst are dropped
                        // unsent and the cursor is restored.
                        if (error)
                        {
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("En eller flere av verdiene er ikke gyldige. Resultatene er ikke lagret.");
                            return;
                        }

                        // The total inner hits go into the row's sum cell and into the result
                        // already held in the list.
                        dr.Cells[firstResIx + ti.seriesCount].Value = perTotal;
                        // Each lst.First call returns the same result object, which already holds
                        // that shooter's points data and now gets the inner-hit total.
                        lst.First(p => p.Id == ti.id).totinnertreff = perTotal;
                        // Inner-hit ranking is worked out after totinnertreff is set on the same
                        // result object.
                        resultCalc.saveRangSeriesIx(lst.First(p => p.Id == ti.id), ti.seriesCount, ti.seriePerRang);
                    }
                }

                // All shooters are sent in one call, and only when every row was valid.
                dbClient.updateMultResultat(lst, ArrId, WelveVio.Globals.clientNameinrX);
                // Restored only after updateMultResultat returns; an exception from the call is
                // logged by the catch below, which also restores the cursor.
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                errorLog("SFP.GUI.SfpResReg:btnTableLagre_Click: " + ex.ToString());
            }
        }
        
        /// <summary>
        /// Fills two rows per shooter (points and "iX" inner hits) and tags each first cell with a
        /// TableInfo that the save routine reads back.
        /// </summary>
        private void getStartLagRes(List<SyneTro.ResultatViewResTableStartLag> startLag, ref DataGridView dataView, int seriesCount)
        {
            try
            {                
                // Flips once per shooter, so every second shooter's two rows get the light
                // background.
                bool flip = false;                
                // First series column; the same index 3 appears in btnTableLagre_Click and in
                // cellEditIndexStart.
                int colBase = 3;
                foreach (SyneTro.ResultatViewResTableStartLag st in startLag)
                {
                    // Clones of RowTemplate carry its 18 px height; CreateCells then builds one
                    // cell per grid column.
                    DataGridViewRow r1 = (DataGridViewRow)dataView.RowTemplate.Clone();
                    // Columns are the 3 fixed ones, then the series, then the total. Example: 6
                    // series give 3 + 6 + 1 = 10 cells.
                    object[] cellValues = new object[colBase + seriesCount + 1]; //Base, series and total.
                    // Points row: standplass, full name, the 'Poeng' label, blank series cells,
                    // then the stored total.
                    cellValues[0] = st.standplass;
                    cellValues[1] = st.fnavn + " " + st.enavn;
                    cellValues[2] = "Poeng";
                    for (int i = 0; i < seriesCount; i++)
                    {
                        // Series cells start blank; updateCellValue fills them from the stored
                        // strings below.
                        cellValues[i + colBase] = string.Empty;
                    }
                    cellValues[colBase + seriesCount] = st.totsum;
                    // The value array has exactly colBase + seriesCount + 1 entries, matching the
                    // grid's columns, so each value lands in its own column.
                    r1.CreateCells(dataView, cellValues);

                    DataGridViewRow r2 = (DataGridViewRow)dataView.RowTemplate.Clone();
                    object[] cellValues2 = new object[colBase + seriesCount + 1]; //Base, series and total.
                    cellValues2[0] = string.Empty;
                    // Inner-hit row: blank standplass, the event name under the name column, the
                    // 'iX' label and the stored inner-hit total.
                    cellValues2[1] = st.ovelseNavn;
                    cellValues2[2] = "iX";
                    for (int i = 0; i < seriesCount; i++)
                    {
                        cellValues2[i + colBase] = string.Empty;
                    }
                    cellValues2[colBase + seriesCount] = st.totinnertreff;
                    r2.CreateCells(dataView, cellValues2);

                    // Points are checked against maxPerSerie and inner hits against skuddPerSerie
                    // at save time.
                    r1.Cells[0].Tag = new TableInfo() { id = st.Id, rowType = 1, perSerie = st.maxPerSerie, seriesCount = seriesCount, seriePerRang = st.seriePerRang };
                    // The inner-hit row shares the result id, so the save can attach its values to
                    // the result built from the points row.
                    r2.Cells[0].Tag = new TableInfo() { id = st.Id, rowType = 2, perSerie = st.skuddPerSerie, seriesCount = seriesCount, seriePerRang = st.seriePerRang };

                    // Fills the series cells from the stored strings, sub-event by sub-event, and
                    // tags each cell with its sub-event number.
                    updateCellValue(st.delsumDelOvelse1, st.delsumDelOvelse2, st.delsumDelOvelse3, st.delsumDelOvelse4, st.delsumDelOvelse5, st.delsumDelOvelse6, st.delsumDelOvelse7, st.delsumDelOvelse8, st.serierpdelovelse1, st.serierpdelovelse2, st.serierpdelovelse3, st.serierpdelovelse4, st.serierpdelovelse5, st.serierpdelovelse6, st.serierpdelovelse7, st.serierpdelovelse8, ref r1, colBase);
                    // Uses the same per-sub-event series counts as the points row, so each
                    // inner-hit cell sits directly under its series.
                    updateCellValue(st.innertreffDelOvelse1, st.innertreffDelOvelse2, st.innertreffDelOvelse3, st.innertreffDelOvelse4, st.innertreffDelOvelse5, st.innertreffDelOvelse6, st.innertreffDelOvelse7, st.innertreffDelOvelse8, st.serierpdelovelse1, st.serierpdelovelse2, st.serierpdelovelse3, st.serierpdelovelse4, st.serierpdelovelse5, st.serierpdelovelse6, st.serierpdelovelse7, st.serierpdelovelse8, ref r2, colBase);

                    // Both rows of a shooter share one background, and the colour alternates per
                    // shooter, so the pair reads as one entry.
                    if (flip)
                    {
                        // Both rows get the colour before being added, so the pair always shares
                        // one background.
                        r1.DefaultCellStyle.BackColor = SystemColors.ControlLight;
                        r2.DefaultCellStyle.BackColor = SystemColors.ControlLight;
                        flip = false;
                    }
                    else
                    {
                        flip = true;
                    }

                    // Added as a pair, points row first; the order is what the save relies on when
                    // it reads a points row before its inner-hit row.
                    dataView.Rows.Add(r1);
                    dataView.Rows.Add(r2);
                }                
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:getStartLagRes: " + ex.ToString());
            }
        }

        /// <summary>
        /// Blanks every per-series string and sum before a table save, so sub-events without cells
        /// in the grid do not keep old values.
        /// </summary>
        private void clearResult(SyneTro.Resultat res)
        {
            try
            {
                // The save appends to these strings and adds to the sums, so without this reset
                // new values would follow the stored ones. Example: a stored 48 plus a newly typed
                // 48 would be saved as two series.
                res.delsumDelOvelse1 = string.Empty;
                res.delsumDelOvelse2 = string.Empty;
                res.delsumDelOvelse3 = string.Empty;
                res.delsumDelOvelse4 = string.Empty;
                res.delsumDelOvelse5 = string.Empty;
                res.delsumDelOvelse6 = string.Empty;
                res.delsumDelOvelse7 = string.Empty;
                res.delsumDelOvelse8 = string.Empty;
                // The inner-hit strings are appended to by the inner-hit row in the same save.
                res.innertreffDelOvelse1 = string.Empty;
                res.innertreffDelOvelse2 = string.Empty;
                res.innertreffDelOvelse3 = string.Empty;
                res.innertreffDelOvelse4 = string.Empty;
                res.innertreffDelOvelse5 = string.Empty;
                res.innertreffDelOvelse6 = string.Empty;
                res.innertreffDelOvelse7 = string.Empty;
                res.innertreffDelOvelse8 = string.Empty;
                // The grid holds no shot strings, so these stay empty after a table save.
                res.serierDelOvelse1 = string.Empty;
                res.serierDelOvelse2 = string.Empty;
                res.serierDelOvelse3 = string.Empty;
                res.serierDelOvelse4 = string.Empty;
                res.serierDelOvelse5 = string.Empty;
                res.serierDelOvelse6 = string.Empty;
                res.serierDelOvelse7 = string.Empty;
                res.serierDelOvelse8 = string.Empty;
                // Sums are built with += in the save, so they restart at 0.
                res.sumDelOvelse1 = 0;
                res.sumDelOvelse2 = 0;
                res.sumDelOvelse3 = 0;
                res.sumDelOvelse4 = 0;
                res.sumDelOvelse5 = 0;
                res.sumDelOvelse6 = 0;
                res.sumDelOvelse7 = 0;
                res.sumDelOvelse8 = 0;
                // Emptied together with the series data.
                res.perTreffRangStr = string.Empty;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:clearResult: " + ex.ToString());
            }
        }

        /// <summary>
        /// Writes the eight sub-events one after another. startIndex moves on by each sub-event's
        /// series count, so columns follow sub-event order.
        /// </summary>
        private void updateCellValue(string s1, string s2, string s3, string s4, string s5, string s6, string s7, string s8, int c1, int c2, int c3, int c4, int c5, int c6, int c7, int c8, ref DataGridViewRow row, int startIndex)
        {
            try
            {
                // startIndex goes by ref, so each call continues where the previous one ended.
                // Example: from column 3 with counts 2, 3 and then zeros, sub-event 1 fills 3 and
                // 4, sub-event 2 fills 5 to 7, and the rest add nothing.
                updateCellValue(s1, c1, 1, ref row, ref startIndex);
                updateCellValue(s2, c2, 2, ref row, ref startIndex);
                updateCellValue(s3, c3, 3, ref row, ref startIndex);
                updateCellValue(s4, c4, 4, ref row, ref startIndex);
                updateCellValue(s5, c5, 5, ref row, ref startIndex);
                updateCellValue(s6, c6, 6, ref row, ref startIndex);
                updateCellValue(s7, c7, 7, ref row, ref startIndex);
                updateCellValue(s8, c8, 8, ref row, ref startIndex);
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:updateCellValue: " + ex.ToString());
            }
        }

        /// <summary>
        /// Puts up to c values from the delimited string into consecutive cells. Missing values
        /// become blank. Every cell is tagged with its sub-event number, even when blank.
        /// </summary>
        private void updateCellValue(string s, int c, int tag, ref DataGridViewRow row, ref int startIndex)
        {
            try
            {
                // Uses the overload without a count check, so any number of stored values is
                // accepted; the loop below takes at most c of them.
                string[] tmp = getSeriesStringTab(s);
                // Loops c times whatever was stored; a count of 0 writes nothing and leaves
                // startIndex unchanged.
                for (int i = 0; i < c; i++)
                {
                    // A stored string with fewer values than series leaves the extra cells blank
                    // instead of failing.
                    row.Cells[startIndex].Value = tmp.Length > i ? tmp[i] : string.Empty;
                    // The tag is what the save reads to put a value into the right sub-event; a
                    // cell without a tag is skipped there.
                    row.Cells[startIndex].Tag = tag;
                    startIndex++;
                }
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:updateCellValue: " + ex.ToString());
            }
        }

        /// <summary>
        /// Create results input table
        /// </summary>        
        private DataGridView createDataGridView(int seriesCount)
        {

            try
            {
                DataGridView dataView = new DataGridView();
                // The save, validate and navigation handlers all find the grid by this name.
                dataView.Name = "dataView";
                // Editable overall; the fixed and sum columns are set read-only below, leaving
                // only the series columns open.
                dataView.ReadOnly = false;
                dataView.AllowDrop = false;
                // Without the new-row placeholder, every row is a real shooter row carrying a
                // TableInfo tag, which the save loop casts without a check.
                dataView.AllowUserToAddRows = false;
                dataView.AllowUserToDeleteRows = false;
                dataView.AllowUserToOrderColumns = false;
                dataView.AllowUserToResizeColumns = false;
                dataView.AllowUserToResizeRows = false;
                // Only one cell or row can be selected at a time.
                dataView.MultiSelect = false;                
                dataView.ShowCellToolTips = false;
                // Header height and row-header width stay fixed, so the widths below give a
                // predictable grid size.
                dataView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                dataView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
                dataView.Width = 0;
                dataView.Height = 0;
                // Width and height start at 0 with AutoSize on, so the grid sizes itself to its
                // columns and rows. The save button is placed using that size.
                dataView.AutoSize = true;
                dataView.BackgroundColor = SystemColors.ControlLightLight;
                dataView.BorderStyle = BorderStyle.None;
                dataView.DefaultCellStyle.Padding = new Padding(0);
                dataView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                // Column order: 0 Sknr, 1 Navn, 2 the row label, then the series, then Sum. The
                // name keys are used below to style and lock them.
                dataView.Columns.Add("stplass", "Sknr");
                dataView.Columns.Add("navn", "Navn");
                dataView.Columns.Add("info", "");
                for(int i = 1; i <= seriesCount; i++)
                {
                    // Series columns are named s1 to sN and captioned S1 to SN in grid order, one
                    // per series across all sub-events.
                    dataView.Columns.Add("s" + i.ToString(), "S" + i.ToString());
                }
                dataView.Columns.Add("sum", "Sum");
                dataView.Columns["stplass"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataView.Columns["navn"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dataView.Columns["stplass"].ReadOnly = true;
                dataView.Columns["navn"].ReadOnly = true;
                dataView.Columns["info"].ReadOnly = true;
                // Sum is written by the save, not typed.
                dataView.Columns["sum"].ReadOnly = true;

                // Width of each series column in pixels.
                int ebase = 30;

                dataView.RowTemplate.Height = 18;
                dataView.RowHeadersWidth = 20;
                // With these widths the grid is 20 + 35 + 130 + 40 + 35 = 260 px plus 30 per
                // series: 440 px for 6 series, before borders.
                dataView.Columns["stplass"].Width = 35;
                dataView.Columns["navn"].Width = 130;
                dataView.Columns["info"].Width = 40;
                dataView.Columns["sum"].Width = 35;
                dataView.Columns["stplass"].DefaultCellStyle.BackColor = Color.Ivory;
                dataView.Columns["navn"].DefaultCellStyle.BackColor = Color.Ivory;
                dataView.Columns["info"].DefaultCellStyle.BackColor = Color.Ivory;
                dataView.Columns["sum"].DefaultCellStyle.BackColor = Color.Ivory;
                for (int i = 1; i <= seriesCount; i++)
                {
                    dataView.Columns["s" + i.ToString()].Width = ebase;
                    dataView.Columns["s" + i.ToString()].DefaultCellStyle.BackColor = Color.Ivory;                    
                }
                // Sorting is turned off, because the save routine relies on each points row being
                // directly above its inner-hit row.
                dataView.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
                // Handlers are attached to each newly built grid; the old grid leaves Panel2 with
                // the rest of its controls.
                dataView.KeyDown += new KeyEventHandler(DataView_KeyDown);
                dataView.CellValidating += new DataGridViewCellValidatingEventHandler(DataView_CellValidating);
                dataView.CellEndEdit += new DataGridViewCellEventHandler(DataView_CellEndEdit);
                return dataView;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:createDataGridView: " + ex.ToString());
                // A null return is caught downstream when the caller first uses the grid, and
                // logged there.
                return null;
            }
        }

        /// <summary>
        /// Cell changed via keyboard or mouse.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Moves on only when the edit ended from the keyboard. A mouse click already
                // picked the next cell.
                if ((int)Control.MouseButtons == (int)MouseButtons.None)
                {
                    // BeginInvoke delays the move until the grid has finished ending the edit.
                    // Setting CurrentCell inside CellEndEdit throws.
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        // Runs after the edit has fully ended; setActiveCell looks the grid up
                        // again by name.
                        setActiveCell(e.ColumnIndex, e.RowIndex);
                    }));
                }
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:DataView_CellEndEdit: " + ex.ToString());
            }
        }

        private void setActiveCell(int colIndex, int rowIndex)
        {
            try
            {
                // Looked up by name rather than taken from a sender, because the deferred call
                // carries only the indices.
                DataGridView view = (DataGridView)Controls.Find("dataView", true)[0];
                if (view == null)
                {
                    return;
                }
                // Columns.Count - 2 is the last series column, because the sum column comes after
                // it. From there the cursor wraps to the first series of the next row.
                if (colIndex >= view.Columns.Count - 2) //Last column cell
                {
                    // Columns.Count - 2 is the last series column: with 6 series, Count is 10 and
                    // the test is colIndex >= 8.
                    if (rowIndex >= view.RowCount - 1) //Last row cell
                    {
                        return;
                    }
                    // Rows alternate points and inner hits, so from a points row this goes to the
                    // same shooter's inner-hit row, and from there to the next shooter's points
                    // row.
                    view.CurrentCell = view.Rows[rowIndex + 1].Cells[cellEditIndexStart];
                    return;
                }
                else
                {
                    // Otherwise the cursor moves to the next column in the same row.
                    view.CurrentCell = view.Rows[rowIndex].Cells[colIndex + 1];
                    return;
                }
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:setActiveCell: " + ex.ToString());
            }
        }

        /// <summary>
        /// Check for non permitted values in textBox while the user edits
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // An empty cell passes, and is saved as 0.
                if (!string.IsNullOrEmpty(e.FormattedValue.ToString()))
                {
                    DataGridView view = (DataGridView)Controls.Find("dataView", true)[0];
                    if(view == null)
                    {
                        return;
                    }
                    // Read-only cells such as names and sums are not checked.
                    if (!view.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                    {
                        int i;
                        // Only whole numbers can be typed into editable cells. The range is
                        // checked later, at save.
                        if (!int.TryParse(e.FormattedValue.ToString(), out i))
                        {
                            // Cancelling keeps the cursor in the cell until a whole number or
                            // nothing is entered. Negative numbers pass here and are rejected by
                            // the range test at save.
                            e.Cancel = true;
                        }
                    }                        
                }                
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:DataView_CellValidating: " + ex.ToString());
            }
        }

        /// <summary>
        /// Press Enter to move to next available row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataView_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    DataGridView view = (DataGridView)Controls.Find("dataView", true)[0];
                    if(view == null)
                    {
                        return;
                    }
                    // The grid allows one selection only (MultiSelect is false), so index 0 is the
                    // current cell.
                    DataGridViewCell currCell = view.SelectedCells[0];
                    // Enter on a read-only cell jumps to a series cell; on an editable cell it
                    // opens the input helper.
                    if (currCell.ReadOnly)
                    {
                        // Enter on a read-only cell skips to the series columns: from the
                        // left-side columns to the first series, and from the sum column to the
                        // next row.
                        if (currCell.ColumnIndex < cellEditIndexStart)
                        {
                            // From the standplass, name or label column to the first series of the
                            // same row.
                            view.CurrentCell = view.Rows[currCell.RowIndex].Cells[cellEditIndexStart];
                        }
                        else if(currCell.ColumnIndex >= view.ColumnCount -1 && currCell.RowIndex < view.RowCount - 1)
                        {
                            // From the sum column to the next row's first series; on the last row
                            // nothing moves.
                            view.CurrentCell = view.Rows[currCell.RowIndex+1].Cells[cellEditIndexStart];
                        }                        
                    }
                    else
                    {
                        // Enter on an editable cell opens an input helper. A total below 0 means
                        // it was cancelled and the cell is left alone.
                        SfpInputCalc tot = new SfpInputCalc();
                        // Modal, so the grid waits for the helper to close before its total is
                        // read.
                        tot.ShowDialog();
                        if (tot.totVal >= 0)
                        {
                            // The helper's total replaces the cell value directly, without passing
                            // through CellValidating.
                            currCell.Value = tot.totVal;
                        }
                        
                        // The Tab is sent after setting the value, so the cell commits and the
                        // cursor moves on.
                        SendKeys.Send("{TAB}");
                    }
                    // When the grid raises KeyDown for Enter, marking it handled keeps the grid's
                    // own Enter move from running as well.
                    e.SuppressKeyPress = true;
                }
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:DataView_KeyDown: " + ex.ToString());
            }
        }
        
        /// <summary>
        /// baneSkyting: Create drop down menues with result input
        /// </summary>
        /// <param name="ovelseDef">Starlag def</param>
        /// <param name="resultat">Starlag Resultat</param>
        private void baneCreateOvelseDefObjects(SyneTro.OvelseDef ovelseDef, SyneTro.Resultat resultat)
        {
            // Builds the target-event entry panel: one text box per series holding the shot
            // string, plus read-only inner-hit and sum labels per series.
            try
            {
                // Each build starts from an empty panel; the controls created below are the only
                // ones the save and clear routines will find by name.
                splitContainer1.Panel2.Controls.Clear();
                // The current definition and result are kept so the save handler can rebuild the
                // control names it needs to find.
                currOvelseDef = ovelseDef;
                currResultat = resultat;

                int currY = 0;
                // currY starts at 5 and only grows as blocks are added.
                currY = currY + y1OvelseStart;
                Label ovelseLbl = new Label();
                // The header label is named after the event itself; nothing in this class looks it
                // up by that name.
                ovelseLbl.Name = ovelseDef.navn;
                ovelseLbl.AutoSize = true;
                ovelseLbl.Text = ovelseDef.navn;
                ovelseLbl.Location = new Point(x1OvelseCol, currY);
                ovelseLbl.Font = fontOvelse;

                Label innerTreffLbl = new Label();
                innerTreffLbl.AutoSize = true;
                innerTreffLbl.Name = "lblInnerTreff";
                innerTreffLbl.Text = "Innertreff";
                // Header for the inner-hit labels at column 3 (x 220); the series boxes sit at
                // column 2 (x 95).
                innerTreffLbl.Location = new Point(x3OvelseCol, currY);

                Label sumLbl = new Label();
                sumLbl.AutoSize = true;
                sumLbl.Name = "lblSum";
                sumLbl.Text = "Sum";
                // Sum header at column 5 (x 330); per-series sums sit at column 4 (x 275) and
                // sub-event sums at column 5.
                sumLbl.Location = new Point(x5OvelseCol, currY);

                splitContainer1.Panel2.Controls.Add(ovelseLbl);
                splitContainer1.Panel2.Controls.Add(innerTreffLbl);
                splitContainer1.Panel2.Controls.Add(sumLbl);

                // currY is now 20, where the first sub-event block starts.
                currY = currY + y2OvelseHeaderSpace;

                // A sub-event with 0 series is left out. Sub-event numbers 1 to 8 are part of
                // every control name, so they must match the save routine.
                if (ovelseDef.serierpdelovelse1 > 0)
                {
                    // Each array has exactly serierpdelovelse1 entries. A stored string with a
                    // different number of values gives an all-null array, and baneCreateDelOvelse
                    // then shows empty boxes and 0 labels.
                    string[] serierDelOvelse = getSeriesStringTab(resultat.serierDelOvelse1, ovelseDef.serierpdelovelse1);
                    string[] innertreffDelOvelse = getSeriesStringTab(resultat.innertreffDelOvelse1, ovelseDef.serierpdelovelse1);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse1, ovelseDef.serierpdelovelse1);
                    // currY goes in by value and comes back through out, so each sub-event block
                    // is placed below the previous one.
                    baneCreateDelOvelse(ovelseDef.skuddpserie, "1", currY, ovelseDef.delovelsenavn1, ovelseDef.serierpdelovelse1, resultat.sumDelOvelse1, serierDelOvelse, innertreffDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);
                }

                if (ovelseDef.serierpdelovelse2 > 0)
                {
                    string[] serierDelOvelse = getSeriesStringTab(resultat.serierDelOvelse2, ovelseDef.serierpdelovelse2);
                    string[] innertreffDelOvelse = getSeriesStringTab(resultat.innertreffDelOvelse2, ovelseDef.serierpdelovelse2);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse2, ovelseDef.serierpdelovelse2);
                    // Sub-event 2 and the ones after it repeat the pattern with their own id,
                    // name, count and stored strings.
                    baneCreateDelOvelse(ovelseDef.skuddpserie, "2", currY, ovelseDef.delovelsenavn2, ovelseDef.serierpdelovelse2, resultat.sumDelOvelse2, serierDelOvelse, innertreffDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);
                }

                if (ovelseDef.serierpdelovelse3 > 0)
                {
                    string[] serierDelOvelse = getSeriesStringTab(resultat.serierDelOvelse3, ovelseDef.serierpdelovelse3);
                    string[] innertreffDelOvelse = getSeriesStringTab(resultat.innertreffDelOvelse3, ovelseDef.serierpdelovelse3);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse3, ovelseDef.serierpdelovelse3);
                    baneCreateDelOvelse(ovelseDef.skuddpserie, "3", currY, ovelseDef.delovelsenavn3, ovelseDef.serierpdelovelse3, resultat.sumDelOvelse3, serierDelOvelse, innertreffDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);
                }

                if (ovelseDef.serierpdelovelse4 > 0)
                {
                    string[] serierDelOvelse = getSeriesStringTab(resultat.serierDelOvelse4, ovelseDef.serierpdelovelse4);
                    string[] innertreffDelOvelse = getSeriesStringTab(resultat.innertreffDelOvelse4, ovelseDef.serierpdelovelse4);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse4, ovelseDef.serierpdelovelse4);
                    baneCreateDelOvelse(ovelseDef.skuddpserie, "4", currY, ovelseDef.delovelsenavn4, ovelseDef.serierpdelovelse4, resultat.sumDelOvelse4, serierDelOvelse, innertreffDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);
                }

                if (ovelseDef.serierpdelovelse5 > 0)
                {
                    string[] serierDelOvelse = getSeriesStringTab(resultat.serierDelOvelse5, ovelseDef.serierpdelovelse5);
                    string[] innertreffDelOvelse = getSeriesStringTab(resultat.innertreffDelOvelse5, ovelseDef.serierpdelovelse5);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse5, ovelseDef.serierpdelovelse5);
                    baneCreateDelOvelse(ovelseDef.skuddpserie, "5", currY, ovelseDef.delovelsenavn5, ovelseDef.serierpdelovelse5, resultat.sumDelOvelse5, serierDelOvelse, innertreffDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);
                }

                if (ovelseDef.serierpdelovelse6 > 0)
                {
                    string[] serierDelOvelse = getSeriesStringTab(resultat.serierDelOvelse6, ovelseDef.serierpdelovelse6);
                    string[] innertreffDelOvelse = getSeriesStringTab(resultat.innertreffDelOvelse6, ovelseDef.serierpdelovelse6);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse6, ovelseDef.serierpdelovelse6);
                    baneCreateDelOvelse(ovelseDef.skuddpserie, "6", currY, ovelseDef.delovelsenavn6, ovelseDef.serierpdelovelse6, resultat.sumDelOvelse6, serierDelOvelse, innertreffDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);
                }

                if (ovelseDef.serierpdelovelse7 > 0)
                {
                    string[] serierDelOvelse = getSeriesStringTab(resultat.serierDelOvelse7, ovelseDef.serierpdelovelse7);
                    string[] innertreffDelOvelse = getSeriesStringTab(resultat.innertreffDelOvelse7, ovelseDef.serierpdelovelse7);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse7, ovelseDef.serierpdelovelse7);
                    baneCreateDelOvelse(ovelseDef.skuddpserie, "7", currY, ovelseDef.delovelsenavn7, ovelseDef.serierpdelovelse7, resultat.sumDelOvelse7, serierDelOvelse, innertreffDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);
                }

                if (ovelseDef.serierpdelovelse8 > 0)
                {
                    string[] serierDelOvelse = getSeriesStringTab(resultat.serierDelOvelse8, ovelseDef.serierpdelovelse8);
                    string[] innertreffDelOvelse = getSeriesStringTab(resultat.innertreffDelOvelse8, ovelseDef.serierpdelovelse8);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse8, ovelseDef.serierpdelovelse8);
                    baneCreateDelOvelse(ovelseDef.skuddpserie, "8", currY, ovelseDef.delovelsenavn8, ovelseDef.serierpdelovelse8, resultat.sumDelOvelse8, serierDelOvelse, innertreffDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);
                }

                // The final and shoot-off fields use ids 11 to 14, which must match the ids in
                // baneBtnLagre_Event and baneClearGuiVals.
                if (ovelseDef.finalister > 0 && resultat.mestNm)
                {
                    // The final takes decimal values (comma key allowed, parsed as double).
                    // Shoot-offs take whole numbers only.
                    createOmskyting(true, "Finale", 5, "11", currY, ovelseDef.finalenavn1, getSeriesStringTab(resultat.delsumFinale, 1)[0], out currY, x1OvelseCol, x2OvelseCol);
                    // getSeriesStringTab(..., 1)[0] is null when nothing is stored or more than
                    // one value is; the box then starts empty.
                    createOmskyting(false, "Omskyting", 3, "12", currY, ovelseDef.omsknavn1, getSeriesStringTab(resultat.delsumOmskytingNm, 1)[0], out currY, x1OvelseCol, x2OvelseCol);
                }

                // KM and DM shoot-offs both use omsknavn1 as field name, so only the id at the end
                // of each control name tells them apart.
                if (ovelseDef.mestOmskyting)
                {
                    if (resultat.mestKm)
                    {
                        createOmskyting(false, "Omsk KM", 3, "13", currY, ovelseDef.omsknavn1, getSeriesStringTab(resultat.delsumOmskytingKm, 1)[0], out currY, x1OvelseCol, x2OvelseCol);
                    }

                    if (resultat.mestDm)
                    {
                        createOmskyting(false, "Omsk DM", 3, "14", currY, ovelseDef.omsknavn1, getSeriesStringTab(resultat.delsumOmskytingDm, 1)[0], out currY, x1OvelseCol, x2OvelseCol);
                    }
                }

                // For one sub-event of 2 series this puts the totals at 97 + 35 = 132.
                currY = currY + y3OvelseBottomSumLine;
                Label totInnertreffDrop = new Label();
                totInnertreffDrop.AutoSize = true;
                totInnertreffDrop.Name = "lblInnerTreffTot";
                // Totals start from the stored values; the save rewrites them through
                // updateTotalLabels.
                totInnertreffDrop.Text = resultat.totinnertreff.ToString();
                totInnertreffDrop.Location = new Point(x3OvelseCol, currY);
                Label totSumDrop = new Label();
                totSumDrop.AutoSize = true;
                totSumDrop.Name = "lblSumTot";
                totSumDrop.Text = resultat.totsum.ToString();
                totSumDrop.Location = new Point(x5OvelseCol, currY);
                int indexStop;
                // The status block is placed in its own column at the save-button x, and its y
                // starts from a fixed value, not from currY.
                createStatusButtons(resultat.statinit, resultat.statincomplete, resultat.statcomplete, resultat.statdns, resultat.statdnf, resultat.statdsq, resultat.dsqCause, resultat.kommentar, out indexStop, x6OvelseLagreBtn, 20);
                // The save button goes below the status block, using the y value it returns.
                currY = indexStop + 20;

                // With yDelta 20 the status block ends at 183, so the button sits at y 203 and the
                // two labels below it at 238, whatever the height of the series area.
                Button btnLagre = new Button();
                btnLagre.Text = "&Lagre";
                btnLagre.Width = 75;
                btnLagre.Height = 23;
                btnLagre.Location = new Point(x6OvelseLagreBtn, currY);
                btnLagre.Click -= new System.EventHandler(baneBtnLagre_Event);
                btnLagre.Click += new System.EventHandler(baneBtnLagre_Event);

                splitContainer1.Panel2.Controls.Add(totInnertreffDrop);
                splitContainer1.Panel2.Controls.Add(totSumDrop);
                splitContainer1.Panel2.Controls.Add(btnLagre);

                // Throws if either value is null. The field layout sets nulls to empty first, this
                // one does not.
                if (!resultat.skivenrFra.Equals(string.Empty) || !resultat.skivenrTil.Equals(string.Empty))
                {
                    Label lblSkiveNr = new Label();
                    lblSkiveNr.AutoSize = true;
                    lblSkiveNr.Name = "lblSkiveNr";
                    // Shows the stored target range as 'Skivenr:  from - to'.
                    lblSkiveNr.Text = "Skivenr:  " + resultat.skivenrFra + " - " + resultat.skivenrTil;
                    lblSkiveNr.Location = new Point(x1OvelseCol, currY + 35);
                    splitContainer1.Panel2.Controls.Add(lblSkiveNr);
                }

                Label lblUpdated = new Label();
                lblUpdated.Name = "lblUpdated";
                lblUpdated.AutoSize = true;
                // currResultat is the same object as resultat here, set at the top of this method.
                lblUpdated.Text = WelveVio.Globals.formatUpdateString(currResultat.oppdatert, currResultat.oppdatertAv);
                lblUpdated.Location = new Point(x6OvelseLagreBtn, currY + 35);
                lblUpdated.Font = fontOppdatert;
                lblUpdated.ForeColor = SystemColors.AppWorkspace;
                splitContainer1.Panel2.Controls.Add(lblUpdated);
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:baneCreateOvelseDefObjects: " + ex.ToString());
            }
        }

        /// <summary>
        /// bane create del ovelse. Compensate for x and y adjustment
        /// </summary>
        private void baneCreateDelOvelse(int maxLen, string id, int startY, string delovelsenavn, int serier, int sumDelOvelse, string[] serierDelOvelse, string[] innertreffDelOvelse, string[] delsumDelOvelse, out int currY, int xCol1, int xCol2, int xCol3, int xCol4, int xCol5)
        {
            // currY is set before the try, so the out value is defined even if building fails.
            currY = startY;
            try
            {
                // Target series boxes are 85 px wide, wider than the field (35) and air (65)
                // boxes, because they hold the full shot string.
                int txtWidth = 85;

                currY = currY + y1DelOvelseLblDistance;
                Label delovelseLbl = new Label();
                delovelseLbl.AutoSize = true;
                delovelseLbl.Text = delovelsenavn;
                delovelseLbl.Location = new Point(xCol1, currY);
                delovelseLbl.Font = fontDelOvelse;

                splitContainer1.Panel2.Controls.Add(delovelseLbl);
                currY = currY + y2DelOvelseTxtStartDistance;

                for (int i = 0; i < serier; i++)
                {
                    string ttxt = string.Empty;
                    // Null entries come from getSeriesStringTab when nothing usable is stored; the
                    // defaults are an empty box and 0 labels.
                    if (serierDelOvelse[i] != null)
                    {
                        ttxt = serierDelOvelse[i];
                    }
                    string innerTreff = "0";
                    if (innertreffDelOvelse[i] != null)
                    {
                        innerTreff = innertreffDelOvelse[i];
                    }
                    string delsum = "0";
                    if (delsumDelOvelse[i] != null)
                    {
                        delsum = delsumDelOvelse[i];
                    }

                    Label serieLbl = new Label();
                    serieLbl.AutoSize = true;
                    // Names are "lblSerie"/"txt"/"lblInT"/"lblSum" plus the sub-event name, series
                    // index and id. The read and clear routines build the same strings.
                    serieLbl.Name = "lblSerie" + delovelsenavn + i.ToString() + id;
                    // Shown as 1-based 'Serie n:', while the control names use the 0-based index.
                    serieLbl.Text = "Serie " + (i + 1).ToString() + ":";
                    serieLbl.Location = new Point(xCol1, currY + y2DelOvelseTxtLblDelta);

                    TextBox ttb = new TextBox();
                    // Name pattern 'txt' + sub-event name + series index + id, which
                    // baneGetSerieString and baneClearSerieStringVals rebuild. Example: a
                    // sub-event named A, series 0, id 1 gives 'txtA01'.
                    ttb.Name = "txt" + delovelsenavn + i.ToString() + id;
                    // The text box holds at most one character per shot.
                    ttb.MaxLength = maxLen;
                    ttb.Text = ttxt;
                    ttb.Width = txtWidth;
                    // SelectAll runs before the box is shown; selecting on focus is done by
                    // cmnTxt_Enter.
                    ttb.SelectAll();
                    ttb.Location = new Point(xCol2, currY);
                    // KeyDown filters keys, KeyPress maps the keypad characters, and Enter selects
                    // the text on focus.
                    ttb.KeyDown += new System.Windows.Forms.KeyEventHandler(baneTxt_KeyDown);
                    ttb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(baneTxt_KeyPress);
                    ttb.Enter += new EventHandler(cmnTxt_Enter);

                    Label innerTreffLbl = new Label();
                    innerTreffLbl.AutoSize = true;
                    innerTreffLbl.Name = "lblInT" + delovelsenavn + i.ToString() + id;
                    innerTreffLbl.Text = innerTreff;
                    // Inner-hit label at column 3 (x 220), 3 px below the top of the box so the
                    // text lines up with it.
                    innerTreffLbl.Location = new Point(xCol3, currY + y2DelOvelseTxtLblDelta);

                    Label sumLbl = new Label();
                    sumLbl.AutoSize = true;
                    sumLbl.Name = "lblSum" + delovelsenavn + i.ToString() + id;
                    sumLbl.Text = delsum;
                    // Per-series sum at column 4 (x 275).
                    sumLbl.Location = new Point(xCol4, currY + y2DelOvelseTxtLblDelta);

                    splitContainer1.Panel2.Controls.Add(serieLbl);
                    splitContainer1.Panel2.Controls.Add(ttb);
                    splitContainer1.Panel2.Controls.Add(innerTreffLbl);
                    splitContainer1.Panel2.Controls.Add(sumLbl);

                    // Each series row takes 26 px.
                    currY = currY + y3DelOvelseTxtBottomDistance;
                }

                Label delOvelseSumLbl = new Label();
                delOvelseSumLbl.AutoSize = true;
                // Named without a series index; the read and clear routines update it after their
                // loops.
                delOvelseSumLbl.Name = "lblDelOvelseSum" + delovelsenavn + id;
                delOvelseSumLbl.Text = sumDelOvelse.ToString();
                // Placed at column 5 on the row after the last series, 3 px down.
                delOvelseSumLbl.Location = new Point(xCol5, currY + y2DelOvelseTxtLblDelta);
                splitContainer1.Panel2.Controls.Add(delOvelseSumLbl);
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:baneCreateDelOvelse: " + ex.ToString());
            }
        }

        /// <summary>
        /// Lets "/" and "*" stand in for "X" and "O" on the numeric keypad.
        /// </summary>
        private void baneTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Changing KeyChar changes what the box receives: '/' arrives as 'X' and '*' as 'O'.
            // baneTxt_KeyDown lets Divide, Multiply, Shift+7 and Shift+OemQuestion through, so
            // these characters get this far.
            if (e.KeyChar == '/')
            {
                e.KeyChar = 'X';
            }
            else if (e.KeyChar == '*')
            {
                e.KeyChar = 'O';
            }
            return;
        }

        /// <summary>
        /// Normalize banetxt to contingent format
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void baneTxt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyDown filter. Keys whose converted text is in the allowed set pass. The rest
                // are rejected unless they are editing, navigation, clipboard, shifted or numpad
                // keys. Mono names the digit keys D0..D9 where .NET names them 0..9: without
                // the D both read alike (no allowed name holds a D).
                if (!baneAllowedKeyVal.Contains(kc.ConvertToString(e.KeyData).Replace("D", "")))
                {
                    // Keys outside the set that are still let through: Backspace, the minus key,
                    // the arrows and Delete.
                    if (e.KeyCode == Keys.Back || e.KeyCode == Keys.OemMinus ||
                        e.KeyCode == Keys.Right || e.KeyCode == Keys.Left || e.KeyCode == Keys.Delete)
                    {
                        return;
                    }
                    else if (e.Shift && e.KeyCode == Keys.O || e.Shift && e.KeyCode == Keys.X || e.Shift && e.KeyCode == Keys.D7 || e.Shift && e.KeyCode == Keys.OemQuestion)
                    {
                        // A shifted letter converts to a text with its modifier, which is not in
                        // the set, so shifted O and X are allowed here, together with two shifted
                        // symbol keys.
                        return;
                    }
                    else if (e.Control && e.KeyCode == Keys.C || e.Control && e.KeyCode == Keys.V || e.Control && e.KeyCode == Keys.X)
                    {
                        // Clipboard shortcuts pass, so pasted text is not filtered here; only the
                        // length and character checks at save catch it.
                        return;
                    }
                    else if (e.KeyCode == Keys.NumPad9 || e.KeyCode == Keys.NumPad8 || e.KeyCode == Keys.NumPad7 ||
                        e.KeyCode == Keys.NumPad6 || e.KeyCode == Keys.NumPad5 || e.KeyCode == Keys.NumPad4 ||
                        e.KeyCode == Keys.NumPad3 || e.KeyCode == Keys.NumPad2 || e.KeyCode == Keys.NumPad1 || e.KeyCode == Keys.Subtract || e.KeyCode == Keys.Divide || e.KeyCode == Keys.Multiply)
                    {
                        // Keypad keys convert to names that are not in the set, so they are listed
                        // here; NumPad0 is absent, matching the missing 0 in the set.
                        return;
                    }
                    else if (e.KeyCode == Keys.Return)
                    {
                        // Enter moves to the next text box instead of being typed, which keeps
                        // entry running across series.
                        e.SuppressKeyPress = true;
                        SelectNextControl((Control)sender, true, true, true, true);
                        return;
                    }
                    // Any other key is swallowed before KeyPress and never reaches the box.
                    e.SuppressKeyPress = true;

                }
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:baneTxt_KeyDown: " + ex.ToString());
            }
        }

        /// <summary>
        /// Saves a target-event result: parses every series, updates the labels, works out totals
        /// and ranking strings, then saves.
        /// </summary>
        void baneBtnLagre_Event(Object sender, EventArgs e)
        {
            try
            {
                if (currResultat == null)
                {
                    return;
                }
                if(currOvelseDef == null)
                {
                    return;
                }
                // Set before either path, so a delete also records this client as the last
                // updater.
                currResultat.oppdatertAv = WelveVio.Globals.clientNameinrX;
                // Reads the 'Slett resultat' box, which can only be ticked while DSQ is chosen.
                bool rmRes = getChkClearResStatus();
                // With DSQ and "delete result" ticked, the results are wiped and the status is
                // saved. Parsing and checks are skipped.
                if (rmRes) //Remove resultat
                {
                    // Order matters: wipe the values, empty the boxes, copy the status controls,
                    // then send, so the saved result carries the DSQ status and comment without
                    // scores.
                    resultCalc.deleteResultValues(currResultat);
                    baneClearGuiVals();
                    saveStatusButtons();
                    dbClient.updateResultat(currResultat);
                    return;
                }
                // The flags start true, so a sub-event that is not defined never fails the check.
                bool delKMok = true;
                bool delPMok = true;
                bool delSMok = true;
                bool delTMok = true;
                bool delFMok = true;
                bool delKSMok = true;
                bool delPRMok = true;
                bool delPmNMok = true;
                string serierDelOvelse = string.Empty;
                string innertreffDelOvelse = string.Empty;
                string delsumDelOvelse = string.Empty;
                int delOvelseSum = 0;
                int delOvelseInnerTreff = 0;
                int totInnertreff = 0;
                int totSum = 0;

                //Del Ovelse
                if (currOvelseDef.serierpdelovelse1 > 0)
                {
                    // Each call also writes the per-series labels on screen, and its results are
                    // copied into currResultat even when the check fails.
                    delKMok = baneGetSerieString("1", currOvelseDef.delovelsenavn1, currOvelseDef.serierpdelovelse1, out serierDelOvelse, out innertreffDelOvelse, out delsumDelOvelse, out delOvelseInnerTreff, out delOvelseSum);
                    currResultat.serierDelOvelse1 = serierDelOvelse;
                    currResultat.innertreffDelOvelse1 = innertreffDelOvelse;
                    currResultat.delsumDelOvelse1 = delsumDelOvelse;
                    currResultat.sumDelOvelse1 = delOvelseSum;
                    totInnertreff += delOvelseInnerTreff;
                    // Sub-event totals are added into the overall inner hits and points.
                    totSum += delOvelseSum;
                }

                if (currOvelseDef.serierpdelovelse2 > 0)
                {
                    delPMok = baneGetSerieString("2", currOvelseDef.delovelsenavn2, currOvelseDef.serierpdelovelse2, out serierDelOvelse, out innertreffDelOvelse, out delsumDelOvelse, out delOvelseInnerTreff, out delOvelseSum);
                    currResultat.serierDelOvelse2 = serierDelOvelse;
                    currResultat.innertreffDelOvelse2 = innertreffDelOvelse;
                    currResultat.delsumDelOvelse2 = delsumDelOvelse;
                    currResultat.sumDelOvelse2 = delOvelseSum;
                    totInnertreff += delOvelseInnerTreff;
                    totSum += delOvelseSum;
                }

                if (currOvelseDef.serierpdelovelse3 > 0)
                {
                    delSMok = baneGetSerieString("3", currOvelseDef.delovelsenavn3, currOvelseDef.serierpdelovelse3, out serierDelOvelse, out innertreffDelOvelse, out delsumDelOvelse, out delOvelseInnerTreff, out delOvelseSum);
                    currResultat.serierDelOvelse3 = serierDelOvelse;
                    currResultat.innertreffDelOvelse3 = innertreffDelOvelse;
                    currResultat.delsumDelOvelse3 = delsumDelOvelse;
                    currResultat.sumDelOvelse3 = delOvelseSum;
                    totInnertreff += delOvelseInnerTreff;
                    totSum += delOvelseSum;
                }

                if (currOvelseDef.serierpdelovelse4 > 0)
                {
                    delTMok = baneGetSerieString("4", currOvelseDef.delovelsenavn4, currOvelseDef.serierpdelovelse4, out serierDelOvelse, out innertreffDelOvelse, out delsumDelOvelse, out delOvelseInnerTreff, out delOvelseSum);
                    currResultat.serierDelOvelse4 = serierDelOvelse;
                    currResultat.innertreffDelOvelse4 = innertreffDelOvelse;
                    currResultat.delsumDelOvelse4 = delsumDelOvelse;
                    currResultat.sumDelOvelse4 = delOvelseSum;
                    totInnertreff += delOvelseInnerTreff;
                    totSum += delOvelseSum;
                }

                if (currOvelseDef.serierpdelovelse5 > 0)
                {
                    delFMok = baneGetSerieString("5", currOvelseDef.delovelsenavn5, currOvelseDef.serierpdelovelse5, out serierDelOvelse, out innertreffDelOvelse, out delsumDelOvelse, out delOvelseInnerTreff, out delOvelseSum);
                    currResultat.serierDelOvelse5 = serierDelOvelse;
                    currResultat.innertreffDelOvelse5 = innertreffDelOvelse;
                    currResultat.delsumDelOvelse5 = delsumDelOvelse;
                    currResultat.sumDelOvelse5 = delOvelseSum;
                    totInnertreff += delOvelseInnerTreff;
                    totSum += delOvelseSum;
                }

                if (currOvelseDef.serierpdelovelse6 > 0)
                {
                    delKSMok = baneGetSerieString("6", currOvelseDef.delovelsenavn6, currOvelseDef.serierpdelovelse6, out serierDelOvelse, out innertreffDelOvelse, out delsumDelOvelse, out delOvelseInnerTreff, out delOvelseSum);
                    currResultat.serierDelOvelse6 = serierDelOvelse;
                    currResultat.innertreffDelOvelse6 = innertreffDelOvelse;
                    currResultat.delsumDelOvelse6 = delsumDelOvelse;
                    currResultat.sumDelOvelse6 = delOvelseSum;
                    totInnertreff += delOvelseInnerTreff;
                    totSum += delOvelseSum;
                }

                if (currOvelseDef.serierpdelovelse7 > 0)
                {
                    delPRMok = baneGetSerieString("7", currOvelseDef.delovelsenavn7, currOvelseDef.serierpdelovelse7, out serierDelOvelse, out innertreffDelOvelse, out delsumDelOvelse, out delOvelseInnerTreff, out delOvelseSum);
                    currResultat.serierDelOvelse7 = serierDelOvelse;
                    currResultat.innertreffDelOvelse7 = innertreffDelOvelse;
                    currResultat.delsumDelOvelse7 = delsumDelOvelse;
                    currResultat.sumDelOvelse7 = delOvelseSum;
                    totInnertreff += delOvelseInnerTreff;
                    totSum += delOvelseSum;
                }

                if (currOvelseDef.serierpdelovelse8 > 0)
                {
                    delPmNMok = baneGetSerieString("8", currOvelseDef.delovelsenavn8, currOvelseDef.serierpdelovelse8, out serierDelOvelse, out innertreffDelOvelse, out delsumDelOvelse, out delOvelseInnerTreff, out delOvelseSum);
                    currResultat.serierDelOvelse8 = serierDelOvelse;
                    currResultat.innertreffDelOvelse8 = innertreffDelOvelse;
                    currResultat.delsumDelOvelse8 = delsumDelOvelse;
                    currResultat.sumDelOvelse8 = delOvelseSum;
                    totInnertreff += delOvelseInnerTreff;
                    totSum += delOvelseSum;
                }

                //Omskyting
                if (currOvelseDef.finalister > 0 && currResultat.mestNm)
                {
                    // Holds the decimal final score.
                    double val = 0;
                    // The final is parsed as double and stored in totFinale. The shoot-offs use
                    // the int overload.
                    getOmskSerieString("11", currOvelseDef.finalenavn1, out delsumDelOvelse, out val);
                    // The final is read from box id 11 and the NM shoot-off from 12.
                    currResultat.delsumFinale = delsumDelOvelse;
                    currResultat.totFinale = val;
                    getOmskSerieString("12", currOvelseDef.omsknavn1, out delsumDelOvelse, out delOvelseSum);
                    currResultat.delsumOmskytingNm = delsumDelOvelse;
                    currResultat.totOmskytingNm = delOvelseSum;
                }

                if (currOvelseDef.mestOmskyting)
                {
                    if (currResultat.mestKm)
                    {
                        // KM shoot-off from box 13 and DM from 14, matching the ids used when the
                        // panel was built.
                        getOmskSerieString("13", currOvelseDef.omsknavn1, out delsumDelOvelse, out delOvelseSum);
                        currResultat.delsumOmskytingKm = delsumDelOvelse;
                        currResultat.totOmskytingKm = delOvelseSum;
                    }
                    if (currResultat.mestDm)
                    {
                        getOmskSerieString("14", currOvelseDef.omsknavn1, out delsumDelOvelse, out delOvelseSum);
                        currResultat.delsumOmskytingDm = delsumDelOvelse;
                        currResultat.totOmskytingDm = delOvelseSum;
                    }
                }

                // Totals are stored before the ranking calls, which are given the whole result.
                currResultat.totinnertreff = totInnertreff;
                currResultat.totsum = totSum;

                // Ranking strings are worked out from the fields set above, so these calls must
                // come after all sub-events are read.
                bool seriesOk = resultCalc.saveRangSeries(currResultat, currOvelseDef);
                bool ixOk = resultCalc.getPerTreffRangStr(currResultat);

                // Bad input blocks the save only while "Publiser" is chosen. Any other status
                // saves the partial result as it stands.
                if (!delKMok || !delPMok || !delSMok || !delTMok || !delFMok || !delKSMok || !delPRMok || !delPmNMok || !seriesOk || !ixOk)
                {
                    // getPublishStatus reads the 'Publiser' radio; if the status block were
                    // missing it would report false and the save would go ahead.
                    if(getPublishStatus())
                    {
                        MessageBox.Show("Feil i registrerte verdier. Kontroller at alle verdiene er korrekt registrert for alle seriene." + "\r\n" + "Dersom du vil lagre resultatet midlertidig, sett status til \"Ikke publiser\".");
                        // Returning here leaves currResultat holding the parsed values and the
                        // on-screen labels updated, but nothing is sent until a later save
                        // succeeds.
                        return;
                    }
                }
                // Also stamps the updated label with the current time and this client, before the
                // server call is made.
                updateTotalLabels(currResultat.totinnertreff, currResultat.totsum);
                // Copies comment, DSQ rule and status radios into the result just before sending.
                saveStatusButtons();
                dbClient.updateResultat(currResultat);
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:baneBtnLagre_Event: " + ex.ToString());
            }
        }

        /// <summary>
        /// Read delOvelse serie values from gui
        /// </summary>
        /// <param name="id">gui Id</param>
        /// <param name="delovelsenavn"></param>
        /// <param name="serierpdelovelse"></param>
        /// <returns></returns>
        private bool baneGetSerieString(string id, string delovelsenavn, int serierpdelovelse, out string serierDelOvelse, out string innertreffDelOvelse, out string delsumDelOvelse, out int delOvelseInnerTreff, out int delOvelseSum)
        {
            // Outputs are set before the try, so the catch path returns defined values.
            serierDelOvelse = string.Empty;
            innertreffDelOvelse = string.Empty;
            delsumDelOvelse = string.Empty;
            delOvelseInnerTreff = 0;
            delOvelseSum = 0;

            try
            {
                // Stays true unless a series has the wrong length or an unknown character; the
                // remaining series are still read after a failure.
                bool valid = true;
                String txt = string.Empty;
                int parsedInnerTreff = 0;
                int parsedSum = 0;
                for (int i = 0; i < serierpdelovelse; i++)
                {
                    // Both counters restart for every series.
                    parsedInnerTreff = 0;
                    parsedSum = 0;
                    // Upper-casing lets lower-case marks count the same as upper-case.
                    txt = ((TextBox)Controls.Find("txt" + delovelsenavn + i.ToString() + id, true)[0]).Text.ToUpper();
                    // A series must have exactly one character per shot. A short or long string is
                    // invalid but is still summed and saved.
                    if (txt.Length == currOvelseDef.skuddpserie)
                    {
                        // Worked example with 5 shots per series: '98765' scores 9 + 8 + 7 + 6 + 5
                        // = 35 with 0 inner hits, while '9876' has the wrong length, scores 0 and
                        // marks the sub-event invalid.
                        foreach (Char cz in txt)
                        {
                            // An inner-hit mark scores 10 and also counts as an inner hit. A
                            // ten-mark scores 10 without one. A miss mark scores 0. Digits add
                            // their value.
                            if (cz.Equals(WelveVio.Globals.InnerTreff))
                            {
                                parsedInnerTreff++;
                                parsedSum += 10;
                            }
                            else if (cz.Equals(WelveVio.Globals.TiTreff))
                            {
                                parsedSum += 10;
                            }
                            else if (Char.IsNumber(cz))
                            {
                                // Digits add their face value.
                                parsedSum += (int)Char.GetNumericValue(cz);
                            }
                            else if (!cz.Equals(WelveVio.Globals.Bom))
                            {
                                // Anything that is neither a mark, a digit nor the miss mark
                                // scores nothing and marks the sub-event invalid.
                                valid = false;
                            }
                        }
                    }
                    else
                    {
                        // A wrong length skips scoring, so the series counts 0 points and 0 inner
                        // hits, but the typed text is still stored.
                        valid = false;
                    }
                    
                    ((Label)Controls.Find("lblInT" + delovelsenavn + i.ToString() + id, true)[0]).Text = parsedInnerTreff.ToString();
                    ((Label)Controls.Find("lblSum" + delovelsenavn + i.ToString() + id, true)[0]).Text = parsedSum.ToString();
                    // Each series adds "value;" to its string. Example: series 95 and 98 give
                    // "95;98;" with sum 193.
                    serierDelOvelse = serierDelOvelse + txt + txtBomDelim;
                    // Each per-series value is appended with the delimiter, so the strings hold
                    // one value per series in order.
                    innertreffDelOvelse = innertreffDelOvelse + parsedInnerTreff.ToString() + txtBomDelim;
                    delOvelseInnerTreff = delOvelseInnerTreff + parsedInnerTreff;
                    delsumDelOvelse = delsumDelOvelse + parsedSum.ToString() + txtBomDelim;
                    // The sub-event sum is the total of its series: series of 35 and 30 give 65.
                    delOvelseSum = delOvelseSum + parsedSum;
                }

                ((Label)Controls.Find("lblDelOvelseSum" + delovelsenavn + id, true)[0]).Text = delOvelseSum.ToString();

                // The labels above are updated whether or not the sub-event is valid.
                return valid;
            }
            catch(Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:baneGetSerieString: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Clear GUI values i cmobobox
        /// </summary>
        /// <returns></returns>
        private bool baneClearGuiVals()
        {
            // Clears what the user sees after a delete. Only sub-events 1 to 6 are cleared here.
            try
            {
                // Clearing goes by the same names the builder used, so currOvelseDef must still
                // describe the panel on screen.
                if (currOvelseDef.serierpdelovelse1 > 0)
                {
                    baneClearSerieStringVals("1", currOvelseDef.delovelsenavn1, currOvelseDef.serierpdelovelse1);
                }

                if (currOvelseDef.serierpdelovelse2 > 0)
                {
                    baneClearSerieStringVals("2", currOvelseDef.delovelsenavn2, currOvelseDef.serierpdelovelse2);
                }

                if (currOvelseDef.serierpdelovelse3 > 0)
                {
                    baneClearSerieStringVals("3", currOvelseDef.delovelsenavn3, currOvelseDef.serierpdelovelse3);
                }

                if (currOvelseDef.serierpdelovelse4 > 0)
                {
                    baneClearSerieStringVals("4", currOvelseDef.delovelsenavn4, currOvelseDef.serierpdelovelse4);
                }

                if (currOvelseDef.serierpdelovelse5 > 0)
                {
                    baneClearSerieStringVals("5", currOvelseDef.delovelsenavn5, currOvelseDef.serierpdelovelse5);
                }

                if (currOvelseDef.serierpdelovelse6 > 0)
                {
                    baneClearSerieStringVals("6", currOvelseDef.delovelsenavn6, currOvelseDef.serierpdelovelse6);
                }

                // Final and NM shoot-off boxes are cleared under the same condition used when they
                // were built.
                if (currOvelseDef.finalister > 0 && currResultat.mestNm)
                {
                    clearOmskSerieString("11", currOvelseDef.finalenavn1);
                    clearOmskSerieString("12", currOvelseDef.omsknavn1);
                }

                if (currOvelseDef.mestOmskyting)
                {
                    if (currResultat.mestKm)
                    {
                        clearOmskSerieString("13", currOvelseDef.omsknavn1);
                    }
                    if(currResultat.mestDm)
                    {
                        clearOmskSerieString("14", currOvelseDef.omsknavn1);
                    }
                }

                // Shows 0 totals and stamps the updated label with the current time.
                updateTotalLabels(0, 0);
                // The return value is not used by baneBtnLagre_Event.
                return true;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:baneClearGuiVals: " + ex.ToString());
                return false;
            }
        }

        private void baneClearSerieStringVals(string id, string delovelsenavn, int serierpdelovelse)
        {
            try
            {
                // Empties the box and both labels of each series, then the sub-event sum.
                for (int i = 0; i < serierpdelovelse; i++)
                {
                    ((TextBox)Controls.Find("txt" + delovelsenavn + i.ToString() + id, true)[0]).Text = string.Empty;
                    ((Label)Controls.Find("lblInT" + delovelsenavn + i.ToString() + id, true)[0]).Text = string.Empty;
                    ((Label)Controls.Find("lblSum" + delovelsenavn + i.ToString() + id, true)[0]).Text = string.Empty;
                }
                ((Label)Controls.Find("lblDelOvelseSum" + delovelsenavn + id, true)[0]).Text = string.Empty;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:baneClearSerieStringVals: " + ex.ToString());
            }
        }

        /// <summary>
        /// Called when user select results to update
        /// creates Felt standard textboxes
        /// </summary>
        /// <param name="ovelseDef"></param>
        /// <param name="resultat"></param>
        private void feltCreateOvelseDefObjects(SyneTro.OvelseDef ovelseDef, SyneTro.Resultat resultat)
        {
            // Builds the field-event panel: one box for points and one for inner hits per series.
            // The shot string is not stored.
            try
            {
                splitContainer1.Panel2.Controls.Clear();                
                this.currOvelseDef = ovelseDef;
                this.currResultat = resultat;

                int currY = 0;
                currY = currY + y1OvelseStart;

                // A new font per build of this layout; the target and air layouts reuse
                // fontOvelse.
                System.Drawing.Font StLagFont = new System.Drawing.Font(FontFamily.GenericSerif, 11, FontStyle.Regular);
                Label ovelseLbl = new Label();
                ovelseLbl.Name = ovelseDef.navn;
                ovelseLbl.AutoSize = true;
                ovelseLbl.Text = ovelseDef.navn;
                ovelseLbl.Location = new Point(x1OvelseCol, currY);
                ovelseLbl.Font = StLagFont;

                Label innerTreffLbl = new Label();
                innerTreffLbl.AutoSize = true;
                innerTreffLbl.Name = "lblInnerTreff";
                innerTreffLbl.Text = "Innertreff";
                innerTreffLbl.Location = new Point(x3OvelseCol, currY);

                Label sumLbl = new Label();
                sumLbl.AutoSize = true;
                sumLbl.Name = "lblSum";
                sumLbl.Text = "Sum";
                sumLbl.Location = new Point(x5OvelseCol, currY);

                splitContainer1.Panel2.Controls.Add(ovelseLbl);
                splitContainer1.Panel2.Controls.Add(innerTreffLbl);
                splitContainer1.Panel2.Controls.Add(sumLbl);

                // currY reaches 20 before the first sub-event, as in the target layout.
                currY = currY + y2OvelseHeaderSpace;

                if (ovelseDef.serierpdelovelse1 > 0)
                {                    
                    // The field layout takes only the inner-hit and points strings; there is no
                    // shot-string box.
                    string[] innertreffDelOvelse = getSeriesStringTab(resultat.innertreffDelOvelse1, ovelseDef.serierpdelovelse1);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse1, ovelseDef.serierpdelovelse1);
                    // Points fields allow 2 characters and inner-hit fields 1.
                    feltCreateDelOvelse(2, 1, "1", currY, ovelseDef.delovelsenavn1, ovelseDef.serierpdelovelse1, resultat.sumDelOvelse1, innertreffDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);                            
                }

                if (ovelseDef.serierpdelovelse2 > 0)
                {                    
                    string[] innertreffDelOvelse = getSeriesStringTab(resultat.innertreffDelOvelse2, ovelseDef.serierpdelovelse2);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse2, ovelseDef.serierpdelovelse2);
                    // Same call for sub-event 2, with the same field limits of 2 and 1 characters.
                    feltCreateDelOvelse(2, 1, "2", currY, ovelseDef.delovelsenavn2, ovelseDef.serierpdelovelse2, resultat.sumDelOvelse2, innertreffDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);                            
                }

                if (ovelseDef.serierpdelovelse3 > 0)
                {                    
                    string[] innertreffDelOvelse = getSeriesStringTab(resultat.innertreffDelOvelse3, ovelseDef.serierpdelovelse3);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse3, ovelseDef.serierpdelovelse3);
                    feltCreateDelOvelse(2, 1, "3", currY, ovelseDef.delovelsenavn3, ovelseDef.serierpdelovelse3, resultat.sumDelOvelse3, innertreffDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);                            
                }

                if (ovelseDef.serierpdelovelse4 > 0)
                {                    
                    string[] innertreffDelOvelse = getSeriesStringTab(resultat.innertreffDelOvelse4, ovelseDef.serierpdelovelse4);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse4, ovelseDef.serierpdelovelse4);
                    feltCreateDelOvelse(2, 1, "4", currY, ovelseDef.delovelsenavn4, ovelseDef.serierpdelovelse4, resultat.sumDelOvelse4, innertreffDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);                            
                }

                if (ovelseDef.serierpdelovelse5 > 0)
                {                    
                    string[] innertreffDelOvelse = getSeriesStringTab(resultat.innertreffDelOvelse5, ovelseDef.serierpdelovelse5);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse5, ovelseDef.serierpdelovelse5);
                    feltCreateDelOvelse(2, 1, "5", currY, ovelseDef.delovelsenavn5, ovelseDef.serierpdelovelse5, resultat.sumDelOvelse5, innertreffDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);                            
                }

                if (ovelseDef.serierpdelovelse6 > 0)
                {                    
                    string[] innertreffDelOvelse = getSeriesStringTab(resultat.innertreffDelOvelse6, ovelseDef.serierpdelovelse6);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse6, ovelseDef.serierpdelovelse6);
                    feltCreateDelOvelse(2, 1, "6", currY, ovelseDef.delovelsenavn6, ovelseDef.serierpdelovelse6, resultat.sumDelOvelse6, innertreffDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);                            
                }

                if (ovelseDef.serierpdelovelse7 > 0)
                {                    
                    string[] innertreffDelOvelse = getSeriesStringTab(resultat.innertreffDelOvelse7, ovelseDef.serierpdelovelse7);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse7, ovelseDef.serierpdelovelse7);
                    feltCreateDelOvelse(2, 1, "7", currY, ovelseDef.delovelsenavn7, ovelseDef.serierpdelovelse7, resultat.sumDelOvelse7, innertreffDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);                            
                }

                if (ovelseDef.serierpdelovelse8 > 0)
                {                    
                    string[] innertreffDelOvelse = getSeriesStringTab(resultat.innertreffDelOvelse8, ovelseDef.serierpdelovelse8);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse8, ovelseDef.serierpdelovelse8);
                    feltCreateDelOvelse(2, 1, "8", currY, ovelseDef.delovelsenavn8, ovelseDef.serierpdelovelse8, resultat.sumDelOvelse8, innertreffDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);                    
                }
                
                // The field layout has no final; only KM, DM and NM shoot-offs appear, each when
                // the result is flagged for it.
                if (ovelseDef.mestOmskyting)
                {
                    if (resultat.mestKm)
                    {                        
                        // In the field layout, ids 11 to 13 are shoot-offs for KM, DM and NM, not
                        // a final, so the save and clear routines must use the same ids.
                        createOmskyting(false, "Omsk KM", 3, "11", currY, ovelseDef.omsknavn1, getSeriesStringTab(resultat.delsumOmskytingKm, 1)[0], out currY, x1OvelseCol, x2OvelseCol);                        
                    }

                    if(resultat.mestDm)
                    {
                        createOmskyting(false, "Omsk DM", 3, "12", currY, ovelseDef.omsknavn1, getSeriesStringTab(resultat.delsumOmskytingDm, 1)[0], out currY, x1OvelseCol, x2OvelseCol);
                    }

                    if (resultat.mestNm)
                    {
                        createOmskyting(false, "Omsk NM", 3, "13", currY, ovelseDef.omsknavn1, getSeriesStringTab(resultat.delsumOmskytingNm, 1)[0], out currY, x1OvelseCol, x2OvelseCol);
                    }
                }
                
                currY = currY + y3OvelseBottomSumLine;
                Label totInnertreffDrop = new Label();
                totInnertreffDrop.AutoSize = true;
                totInnertreffDrop.Name = "lblInnerTreffTot";
                totInnertreffDrop.Text = resultat.totinnertreff.ToString();
                totInnertreffDrop.Location = new Point(x3OvelseCol, currY);
                Label totSumDrop = new Label();
                totSumDrop.AutoSize = true;
                totSumDrop.Name = "lblSumTot";
                totSumDrop.Text = resultat.totsum.ToString();
                totSumDrop.Location = new Point(x5OvelseCol, currY);
                int indexStop;
                // Same status block as the target layout, at x 469 from y 5.
                createStatusButtons(resultat.statinit, resultat.statincomplete, resultat.statcomplete, resultat.statdns, resultat.statdnf, resultat.statdsq, resultat.dsqCause, resultat.kommentar, out indexStop, x6OvelseLagreBtn, 20);
                // The button again lands at y 203 with yDelta 20.
                currY = indexStop + 20;

                Button btnLagre = new Button();
                btnLagre.Text = "&Lagre";
                btnLagre.Width = 75;
                btnLagre.Height = 23;
                btnLagre.Location = new Point(x6OvelseLagreBtn, currY);
                btnLagre.Click -= new System.EventHandler(feltBtnLagre_Event);
                btnLagre.Click += new System.EventHandler(feltBtnLagre_Event);

                splitContainer1.Panel2.Controls.Add(totInnertreffDrop);
                splitContainer1.Panel2.Controls.Add(totSumDrop);
                splitContainer1.Panel2.Controls.Add(btnLagre);

                // Null values are changed to empty, so the Equals calls below cannot throw.
                if (resultat.skivenrFra == null)
                {
                    resultat.skivenrFra = string.Empty;
                }
                if (resultat.skivenrTil == null)
                {
                    resultat.skivenrTil = string.Empty;
                }
                // After the replacements above, the label is shown only when at least one value is
                // non-empty.
                if (!resultat.skivenrFra.Equals(string.Empty) || !resultat.skivenrTil.Equals(string.Empty))
                {
                    Label lblSkiveNr = new Label();
                    lblSkiveNr.AutoSize = true;
                    lblSkiveNr.Name = "lblSkiveNr";
                    lblSkiveNr.Text = "Skivenr:  " + resultat.skivenrFra + " - " + resultat.skivenrTil;
                    lblSkiveNr.Location = new Point(x1OvelseCol, currY + 35);
                    splitContainer1.Panel2.Controls.Add(lblSkiveNr);
                }

                Label lblUpdated = new Label();
                lblUpdated.Name = "lblUpdated";
                lblUpdated.AutoSize = true;
                lblUpdated.Text = WelveVio.Globals.formatUpdateString(currResultat.oppdatert, currResultat.oppdatertAv);
                lblUpdated.Location = new Point(x6OvelseLagreBtn, currY + 35);
                lblUpdated.Font = fontOppdatert;
                lblUpdated.ForeColor = SystemColors.AppWorkspace;
                splitContainer1.Panel2.Controls.Add(lblUpdated);
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:feltCreateOvelseDefObjects: " + ex.ToString());
            }
        }
        
        /// <summary>
        /// felt create del ovelse
        /// </summary>
        /// <param name="maxLenVal1"></param>
        /// <param name="maxLenIx2"></param>
        /// <param name="id"></param>
        /// <param name="startY"></param>
        /// <param name="delovelsenavn"></param>
        /// <param name="serier"></param>
        /// <param name="sumDelOvelse"></param>
        /// <param name="innertreffDelOvelse"></param>
        /// <param name="delsumDelOvelse"></param>
        /// <param name="currY"></param>
        /// <param name="xCol1"></param>
        /// <param name="xCol2"></param>
        /// <param name="xCol3"></param>
        /// <param name="xCol4"></param>
        /// <param name="xCol5"></param>
        private void feltCreateDelOvelse(int maxLenVal1, int maxLenIx2, string id, int startY, string delovelsenavn, int serier, int sumDelOvelse, string[] innertreffDelOvelse, string[] delsumDelOvelse, out int currY, int xCol1, int xCol2, int xCol3, int xCol4, int xCol5)
        {
            currY = startY;
            try
            {
                // Boxes are 35 px wide, enough for two-digit points.
                int txtWidth = 35;
                // A new font is created for each sub-event.
                Font font = new Font(FontFamily.GenericSerif, 10, FontStyle.Regular);

                currY = currY + y1DelOvelseLblDistance;
                Label delovelseLbl = new Label();
                delovelseLbl.AutoSize = true;
                delovelseLbl.Text = delovelsenavn;
                delovelseLbl.Location = new Point(xCol1, currY);
                delovelseLbl.Font = font;

                splitContainer1.Panel2.Controls.Add(delovelseLbl);
                currY = currY + y2DelOvelseTxtStartDistance;

                for (int i = 0; i < serier; i++)
                {
                    // Defaults are empty strings, not '0' as in the target layout, so a result
                    // with nothing stored shows empty boxes; an empty points box then fails the
                    // check at save.
                    string innerTreff = string.Empty;
                    if (innertreffDelOvelse[i] != null)
                    {
                        innerTreff = innertreffDelOvelse[i];
                    }
                    string delsum = string.Empty;
                    if (delsumDelOvelse[i] != null)
                    {
                        delsum = delsumDelOvelse[i];
                    }

                    Label serieLbl = new Label();
                    serieLbl.AutoSize = true;
                    serieLbl.Name = "lblSerie" + delovelsenavn + i.ToString() + id;
                    serieLbl.Text = "Serie " + (i + 1).ToString() + ":";
                    serieLbl.Location = new Point(xCol1, currY + y2DelOvelseTxtLblDelta);

                    TextBox valTxt = new TextBox();
                    // Points box; the save reads it by this name.
                    valTxt.Name = "txt" + delovelsenavn + i.ToString() + id;
                    valTxt.MaxLength = maxLenVal1;
                    // Shows the stored series points, one box per series.
                    valTxt.Text = delsum;
                    valTxt.Width = txtWidth;
                    valTxt.Location = new Point(xCol2, currY);
                    valTxt.KeyDown += new System.Windows.Forms.KeyEventHandler(feltTxt_KeyDown);
                    valTxt.Enter += new EventHandler(cmnTxt_Enter);

                    TextBox inTxt = new TextBox();
                    // The inner-hit box uses the 'txtInnerTreff' prefix, so its name cannot match
                    // the points box of the same series.
                    inTxt.Name = "txtInnerTreff" + delovelsenavn + i.ToString() + id;
                    inTxt.MaxLength = maxLenIx2;
                    inTxt.Text = innerTreff;
                    inTxt.Width = txtWidth;
                    // Inner-hit box at column 3 (x 220); this layout has no per-series sum label.
                    inTxt.Location = new Point(xCol3, currY);
                    inTxt.KeyDown += new System.Windows.Forms.KeyEventHandler(feltTxt_KeyDown);
                    inTxt.Enter += new EventHandler(cmnTxt_Enter);                    

                    splitContainer1.Panel2.Controls.Add(serieLbl);
                    splitContainer1.Panel2.Controls.Add(valTxt);
                    splitContainer1.Panel2.Controls.Add(inTxt);

                    // Each row takes 26 px, as in the other layouts.
                    currY = currY + y3DelOvelseTxtBottomDistance;
                }

                Label delOvelseSumLbl = new Label();
                delOvelseSumLbl.AutoSize = true;
                // Sub-event sum label, updated by feltGetSerieString during a save.
                delOvelseSumLbl.Name = "lblDelOvelseSum" + delovelsenavn + id;
                delOvelseSumLbl.Text = sumDelOvelse.ToString();
                delOvelseSumLbl.Location = new Point(xCol5, currY + y2DelOvelseTxtLblDelta);
                splitContainer1.Panel2.Controls.Add(delOvelseSumLbl);
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:feltCreateDelOvelse: " + ex.ToString());
            }
        }

        /// <summary>
        /// Normalize felttxt to contingent format
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void feltTxt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Allows only digits 0 to 9 and editing, navigation, clipboard and numpad keys,
                // since field results are typed as numbers.
                if (!feltAllowedKeyVal.Contains(kc.ConvertToString(e.KeyData).Replace("D", "")))
                {
                    // Unlike the target and air filters, the minus key is not let through, so only
                    // non-negative numbers can be typed.
                    if (e.KeyCode == Keys.Back ||
                        e.KeyCode == Keys.Right || e.KeyCode == Keys.Left || e.KeyCode == Keys.Delete)
                    {
                        return;
                    }
                    else if (e.Control && e.KeyCode == Keys.C || e.Control && e.KeyCode == Keys.V || e.Control && e.KeyCode == Keys.X)
                    {
                        return;
                    }
                    else if (e.KeyCode == Keys.NumPad9 || e.KeyCode == Keys.NumPad8 || e.KeyCode == Keys.NumPad7 ||
                        e.KeyCode == Keys.NumPad6 || e.KeyCode == Keys.NumPad5 || e.KeyCode == Keys.NumPad4 ||
                        e.KeyCode == Keys.NumPad3 || e.KeyCode == Keys.NumPad2 || e.KeyCode == Keys.NumPad1 || e.KeyCode == Keys.NumPad0)
                    {
                        // Keypad digits including 0 pass.
                        return;
                    }
                    else if (e.KeyCode == Keys.Return)
                    {
                        e.SuppressKeyPress = true;
                        // Enter moves to the next control in tab order, from a points box to its
                        // inner-hit box.
                        SelectNextControl((Control)sender, true, true, true, true);
                        return;
                    }
                    // Any other key is dropped.
                    e.SuppressKeyPress = true;
                }
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:feltTxt_KeyDown: " + ex.ToString());
            }
        }

        /// <summary>
        /// feltBtnLagre_Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void feltBtnLagre_Event(Object sender, EventArgs e)
        {
            try
            {
                if (currResultat == null)
                {
                    return;
                }
                if (currOvelseDef == null)
                {
                    return;
                }
                currResultat.oppdatertAv = WelveVio.Globals.clientNameinrX;
                bool rmRes = getChkClearResStatus();
                if (rmRes) //Remove resultat
                {
                    resultCalc.deleteResultValues(currResultat);
                    feltClearGuiVals();
                    saveStatusButtons();
                    dbClient.updateResultat(currResultat);
                    return;
                }
                bool delPMok = true;
                bool delSMok = true;
                bool delTMok = true;
                bool delFMok = true;
                bool delKSMok = true;
                bool delPRMok = true;
                bool delPmNMok = true;
                bool delPkMok = true;
                string innertreffDelOvelse = string.Empty;
                string delsumDelOvelse = string.Empty;
                int delOvelseSum = 0;
                int delOvelseInnerTreff = 0;
                int totInnertreff = 0;
                int totSum = 0;
                
                //Del Ovelse
                if (currOvelseDef.serierpdelovelse1 > 0)
                {
                    // currOvelseDef is passed so the check can use maxPerSerie and skuddpserie.
                    delPMok = feltGetSerieString("1", currOvelseDef.delovelsenavn1, currOvelseDef.serierpdelovelse1, currOvelseDef, out innertreffDelOvelse, out delsumDelOvelse, out delOvelseInnerTreff, out delOvelseSum);
                    currResultat.innertreffDelOvelse1 = innertreffDelOvelse;
                    currResultat.delsumDelOvelse1 = delsumDelOvelse;
                    currResultat.sumDelOvelse1 = delOvelseSum;
                    totInnertreff += delOvelseInnerTreff;
                    totSum += delOvelseSum;
                }
                                
                if (currOvelseDef.serierpdelovelse2 > 0)
                {
                    delSMok = feltGetSerieString("2", currOvelseDef.delovelsenavn2, currOvelseDef.serierpdelovelse2, currOvelseDef, out innertreffDelOvelse, out delsumDelOvelse, out delOvelseInnerTreff, out delOvelseSum);
                    currResultat.innertreffDelOvelse2 = innertreffDelOvelse;
                    currResultat.delsumDelOvelse2 = delsumDelOvelse;
                    currResultat.sumDelOvelse2 = delOvelseSum;
                    totInnertreff += delOvelseInnerTreff;
                    totSum += delOvelseSum;
                }
                                
                if (currOvelseDef.serierpdelovelse3 > 0)
                {
                    delTMok = feltGetSerieString("3", currOvelseDef.delovelsenavn3, currOvelseDef.serierpdelovelse3, currOvelseDef, out innertreffDelOvelse, out delsumDelOvelse, out delOvelseInnerTreff, out delOvelseSum);
                    currResultat.innertreffDelOvelse3 = innertreffDelOvelse;
                    currResultat.delsumDelOvelse3 = delsumDelOvelse;
                    currResultat.sumDelOvelse3 = delOvelseSum;
                    totInnertreff += delOvelseInnerTreff;
                    totSum += delOvelseSum;
                }

                if (currOvelseDef.serierpdelovelse4 > 0)
                {
                    delFMok = feltGetSerieString("4", currOvelseDef.delovelsenavn4, currOvelseDef.serierpdelovelse4, currOvelseDef, out innertreffDelOvelse, out delsumDelOvelse, out delOvelseInnerTreff, out delOvelseSum);
                    currResultat.innertreffDelOvelse4 = innertreffDelOvelse;
                    currResultat.delsumDelOvelse4 = delsumDelOvelse;
                    currResultat.sumDelOvelse4 = delOvelseSum;
                    totInnertreff += delOvelseInnerTreff;
                    totSum += delOvelseSum;
                }
                                
                if (currOvelseDef.serierpdelovelse5 > 0)
                {
                    delKSMok = feltGetSerieString("5", currOvelseDef.delovelsenavn5, currOvelseDef.serierpdelovelse5, currOvelseDef, out innertreffDelOvelse, out delsumDelOvelse, out delOvelseInnerTreff, out delOvelseSum);
                    currResultat.innertreffDelOvelse5 = innertreffDelOvelse;
                    currResultat.delsumDelOvelse5 = delsumDelOvelse;
                    currResultat.sumDelOvelse5 = delOvelseSum;
                    totInnertreff += delOvelseInnerTreff;
                    totSum += delOvelseSum;
                }
                                
                if (currOvelseDef.serierpdelovelse6 > 0)
                {
                    delPRMok = feltGetSerieString("6", currOvelseDef.delovelsenavn6, currOvelseDef.serierpdelovelse6, currOvelseDef, out innertreffDelOvelse, out delsumDelOvelse, out delOvelseInnerTreff, out delOvelseSum);
                    currResultat.innertreffDelOvelse6 = innertreffDelOvelse;
                    currResultat.delsumDelOvelse6 = delsumDelOvelse;
                    currResultat.sumDelOvelse6 = delOvelseSum;
                    totInnertreff += delOvelseInnerTreff;
                    totSum += delOvelseSum;
                }
                
                if (currOvelseDef.serierpdelovelse7 > 0)
                {
                    delPmNMok = feltGetSerieString("7", currOvelseDef.delovelsenavn7, currOvelseDef.serierpdelovelse7, currOvelseDef, out innertreffDelOvelse, out delsumDelOvelse, out delOvelseInnerTreff, out delOvelseSum);
                    currResultat.innertreffDelOvelse7 = innertreffDelOvelse;
                    currResultat.delsumDelOvelse7 = delsumDelOvelse;
                    currResultat.sumDelOvelse7 = delOvelseSum;
                    totInnertreff += delOvelseInnerTreff;
                    totSum += delOvelseSum;
                }
                
                if (currOvelseDef.serierpdelovelse8 > 0)
                {
                    delPkMok = feltGetSerieString("8", currOvelseDef.delovelsenavn8, currOvelseDef.serierpdelovelse8, currOvelseDef, out innertreffDelOvelse, out delsumDelOvelse, out delOvelseInnerTreff, out delOvelseSum);
                    currResultat.innertreffDelOvelse8 = innertreffDelOvelse;
                    currResultat.delsumDelOvelse8 = delsumDelOvelse;
                    currResultat.sumDelOvelse8 = delOvelseSum;
                    totInnertreff += delOvelseInnerTreff;
                    totSum += delOvelseSum;
                }

                //Omskyting
                if (currOvelseDef.mestOmskyting)
                {
                    if (currResultat.mestKm)
                    {                        
                        // Field shoot-off ids are 11 for KM, 12 for DM and 13 for NM, unlike the
                        // target layout, where 11 is the final.
                        getOmskSerieString("11", currOvelseDef.omsknavn1, out delsumDelOvelse, out delOvelseSum);
                        currResultat.delsumOmskytingKm = delsumDelOvelse;
                        currResultat.totOmskytingKm = delOvelseSum;
                    }

                    if(currResultat.mestDm)
                    {
                        getOmskSerieString("12", currOvelseDef.omsknavn1, out delsumDelOvelse, out delOvelseSum);
                        currResultat.delsumOmskytingDm = delsumDelOvelse;
                        currResultat.totOmskytingDm = delOvelseSum;
                    }

                    if (currResultat.mestNm)
                    {
                        getOmskSerieString("13", currOvelseDef.omsknavn1, out delsumDelOvelse, out delOvelseSum);
                        currResultat.delsumOmskytingNm = delsumDelOvelse;
                        currResultat.totOmskytingNm = delOvelseSum;
                    }
                }

                currResultat.totinnertreff = totInnertreff;
                currResultat.totsum = totSum;

                // For field events, invalid input blocks only a published save. Ranking is worked
                // out after the check, unlike the target layout.
                if (!delPMok || !delSMok || !delTMok || !delFMok || !delKSMok || !delPRMok || !delPmNMok || !delPkMok)
                {
                    if(getPublishStatus())
                    {
                        MessageBox.Show("Feil i registrerte verdier. Kontroller at alle verdiene er korrekt registrert for alle seriene." + "\r\n" + "Dersom du vil lagre resultatet midlertidig, sett status til \"Ikke publiser\".");
                        return;
                    }
                }
                // Labels are set before the ranking calls and the send.
                updateTotalLabels(currResultat.totinnertreff, currResultat.totsum);
                // Ranking runs only once the check has passed or been bypassed; its results do not
                // decide whether the save proceeds on this path.
                resultCalc.saveRangSeries(currResultat, currOvelseDef);
                // Inner-hit ranking for field events, from the same definition.
                resultCalc.saveRangSeriesIx(currResultat, currOvelseDef);
                saveStatusButtons();
                dbClient.updateResultat(currResultat);
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:feltBtnLagre_Event: " + ex.ToString());
            }
        }

        private bool feltGetSerieString(String id, string delovelsenavn, int serierpdelovelse, SyneTro.OvelseDef ovelseDef, out string innertreffDelOvelse, out string delsumDelOvelse, out int delOvelseInnerTreff, out int delOvelseSum)
        {
            innertreffDelOvelse = string.Empty;
            delsumDelOvelse = string.Empty;
            delOvelseInnerTreff = 0;
            delOvelseSum = 0;
            try
            {
                // One false from any series marks the whole sub-event invalid, but every series is
                // still read and summed.
                bool valid = true;
                int parsedVal1 = 0;
                int parsedIx2 = 0;
                for (int i = 0; i < serierpdelovelse; i++)
                {
                    // Reset for each series, so a box that fails to parse adds 0.
                    parsedIx2 = 0;
                    parsedVal1 = 0;
                    TextBox txtBox = (TextBox)Controls.Find("txt" + delovelsenavn + i.ToString() + id, true)[0];
                    // An empty points box is invalid.
                    if (!txtBox.Text.Equals(String.Empty))
                    {
                        if(int.TryParse(txtBox.Text, out parsedVal1))
                        {
                            // A number outside 0 to maxPerSerie marks the sub-event invalid yet is
                            // still summed and stored: 120 against a maximum of 100 adds 120.
                            if(parsedVal1 > ovelseDef.maxPerSerie || parsedVal1 < 0)
                            {
                                valid = false;
                            }
                        }
                        else
                        {
                            valid = false;
                        }                        
                    }
                    else
                    {
                        // An empty points box is invalid and adds 0.
                        valid = false;
                    }
                    TextBox txtBox2 = (TextBox)Controls.Find("txtInnerTreff" + delovelsenavn + i.ToString() + id, true)[0];
                    // An empty inner-hit box is valid and counts as 0.
                    if (!txtBox2.Text.Equals(String.Empty))
                    {
                        if (int.TryParse(txtBox2.Text, out parsedIx2))
                        {
                            // Inner hits may range from 0 to the shots per series.
                            if (parsedIx2 > ovelseDef.skuddpserie || parsedIx2 < 0)
                            {
                                valid = false;
                            }
                        }
                        else
                        {
                            valid = false;
                        }
                    }
                    // Worked example: points 48 and 50 with inner hits 3 and an empty box give a
                    // sub-event sum of 98, 3 inner hits, and per-series strings holding 48, 50 and
                    // 3, 0.
                    innertreffDelOvelse = innertreffDelOvelse + parsedIx2.ToString() + txtBomDelim;
                    delsumDelOvelse = delsumDelOvelse + parsedVal1.ToString() + txtBomDelim;
                    delOvelseInnerTreff = delOvelseInnerTreff + parsedIx2;
                    delOvelseSum = delOvelseSum + parsedVal1;
                }
                ((Label)Controls.Find("lblDelOvelseSum" + delovelsenavn + id, true)[0]).Text = delOvelseSum.ToString();
                return valid;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:feltGetSerieString: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Clear GUI values i cmobobox
        /// </summary>
        /// <returns></returns>
        private bool feltClearGuiVals()
        {
            // Only sub-event 1 has its boxes cleared here. Other sub-events keep their text after
            // a delete.
            try
            {
                if (currOvelseDef.serierpdelovelse1 > 0)
                {
                    // Clears the points and inner-hit boxes of the sub-event and its sum label.
                    feltClearSerieStringVals("1", currOvelseDef.delovelsenavn1, currOvelseDef.serierpdelovelse1);
                }

                if (currOvelseDef.mestOmskyting)
                {
                    if (currResultat.mestKm)
                    {
                        // Shoot-off ids match those used when the field panel was built.
                        clearOmskSerieString("11", currOvelseDef.omsknavn1);
                    }

                    if(currResultat.mestDm)
                    {
                        clearOmskSerieString("12", currOvelseDef.omsknavn1);
                    }

                    if (currResultat.mestNm)
                    {
                        clearOmskSerieString("13", currOvelseDef.omsknavn1);
                    }
                
                }

                // Zeros on the total labels and a fresh updated stamp.
                updateTotalLabels(0, 0);
                return true;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:feltClearGuiVals: " + ex.ToString());
                return false;
            }
        }

        private void feltClearSerieStringVals(string id, string delovelsenavn, int serierpdelovelse)
        {
            try
            {
                // Empties both boxes of each series in the sub-event.
                for (int i = 0; i < serierpdelovelse; i++)
                {
                    ((TextBox)Controls.Find("txt" + delovelsenavn + i.ToString() + id, true)[0]).Text = string.Empty;
                    ((TextBox)Controls.Find("txtInnerTreff" + delovelsenavn + i.ToString() + id, true)[0]).Text = string.Empty;
                }
                ((Label)Controls.Find("lblDelOvelseSum" + delovelsenavn + id, true)[0]).Text = string.Empty;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:feltClearSerieStringVals: " + ex.ToString());
            }
        }

        /// <summary>
        /// Dynamic creates objects in Opplegg
        /// </summary>
        /// <param name="ovelseDef"></param>
        /// <param name="resultat"></param>
        private void luftCreateOvelseDefObjects(SyneTro.OvelseDef ovelseDef, SyneTro.Resultat resultat)
        {
            // Builds the air-event panel: shot strings only, with no inner hits. A shoot-off field
            // with id 7 is always added.
            try
            {
                splitContainer1.Panel2.Controls.Clear();                
                this.currOvelseDef = ovelseDef;
                this.currResultat = resultat;

                int currY = 0;
                currY = currY + y1OvelseStart;
                Label ovelseLbl = new Label();
                ovelseLbl.Name = ovelseDef.navn;
                ovelseLbl.AutoSize = true;
                ovelseLbl.Text = ovelseDef.navn;
                ovelseLbl.Location = new Point(x1OvelseCol, currY);
                ovelseLbl.Font = fontOvelse;

                // The air layout has no inner-hit column header, only 'Sum' at column 5.
                Label sumLbl = new Label();
                sumLbl.AutoSize = true;
                sumLbl.Name = "lblSum";
                sumLbl.Text = "Sum";
                sumLbl.Location = new Point(x5OvelseCol, currY);

                splitContainer1.Panel2.Controls.Add(ovelseLbl);
                splitContainer1.Panel2.Controls.Add(sumLbl);

                currY = currY + y2OvelseHeaderSpace;

                if (ovelseDef.serierpdelovelse1 > 0)
                {
                    string[] serierDelOvelse = getSeriesStringTab(resultat.serierDelOvelse1, ovelseDef.serierpdelovelse1);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse1, ovelseDef.serierpdelovelse1);
                    // The air layout builds sub-events 1 to 6; its save and clear routines handle
                    // the same six.
                    luftCreateDelOvelse(ovelseDef.skuddpserie, "1", currY, ovelseDef.delovelsenavn1, ovelseDef.serierpdelovelse1, resultat.sumDelOvelse1, serierDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);
                }

                if (ovelseDef.serierpdelovelse2 > 0)
                {
                    string[] serierDelOvelse = getSeriesStringTab(resultat.serierDelOvelse2, ovelseDef.serierpdelovelse2);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse2, ovelseDef.serierpdelovelse2);
                    luftCreateDelOvelse(ovelseDef.skuddpserie, "2", currY, ovelseDef.delovelsenavn2, ovelseDef.serierpdelovelse2, resultat.sumDelOvelse2, serierDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);
                }

                if (ovelseDef.serierpdelovelse3 > 0)
                {
                    string[] serierDelOvelse = getSeriesStringTab(resultat.serierDelOvelse3, ovelseDef.serierpdelovelse3);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse3, ovelseDef.serierpdelovelse3);
                    luftCreateDelOvelse(ovelseDef.skuddpserie, "3", currY, ovelseDef.delovelsenavn3, ovelseDef.serierpdelovelse3, resultat.sumDelOvelse3, serierDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);
                }

                if (ovelseDef.serierpdelovelse4 > 0)
                {
                    string[] serierDelOvelse = getSeriesStringTab(resultat.serierDelOvelse4, ovelseDef.serierpdelovelse4);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse4, ovelseDef.serierpdelovelse4);
                    luftCreateDelOvelse(ovelseDef.skuddpserie, "4", currY, ovelseDef.delovelsenavn4, ovelseDef.serierpdelovelse4, resultat.sumDelOvelse4, serierDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);
                }

                if (ovelseDef.serierpdelovelse5 > 0)
                {
                    string[] serierDelOvelse = getSeriesStringTab(resultat.serierDelOvelse5, ovelseDef.serierpdelovelse5);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse5, ovelseDef.serierpdelovelse5);
                    luftCreateDelOvelse(ovelseDef.skuddpserie, "5", currY, ovelseDef.delovelsenavn5, ovelseDef.serierpdelovelse5, resultat.sumDelOvelse5, serierDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);
                }

                if (ovelseDef.serierpdelovelse6 > 0)
                {
                    string[] serierDelOvelse = getSeriesStringTab(resultat.serierDelOvelse6, ovelseDef.serierpdelovelse6);
                    string[] delsumDelOvelse = getSeriesStringTab(resultat.delsumDelOvelse6, ovelseDef.serierpdelovelse6);
                    luftCreateDelOvelse(ovelseDef.skuddpserie, "6", currY, ovelseDef.delovelsenavn6, ovelseDef.serierpdelovelse6, resultat.sumDelOvelse6, serierDelOvelse, delsumDelOvelse, out currY, x1OvelseCol, x2OvelseCol, x3OvelseCol, x4OvelseCol, x5OvelseCol);
                }

                // The plain shoot-off field is always present for air events, and its id 7 is read
                // every time at save.
                createOmskyting(false, "Omskyting", 3, "7", currY, ovelseDef.omsknavn1, getSeriesStringTab(resultat.delsumOmskyting, 1)[0], out currY, x1OvelseCol, x2OvelseCol);

                if (ovelseDef.mestOmskyting)
                {
                    if (resultat.mestKm)
                    {
                        // KM, DM and NM shoot-offs use ids 8, 9 and 10 in the air layout.
                        createOmskyting(false, "Omsk KM", 3, "8", currY, ovelseDef.omsknavn1, getSeriesStringTab(resultat.delsumOmskytingKm, 1)[0], out currY, x1OvelseCol, x2OvelseCol);
                    }

                    if (resultat.mestDm)
                    {
                        createOmskyting(false, "Omsk DM", 3, "9", currY, ovelseDef.omsknavn1, getSeriesStringTab(resultat.delsumOmskytingDm, 1)[0], out currY, x1OvelseCol, x2OvelseCol);
                    }

                    if (resultat.mestNm)
                    {
                        createOmskyting(false, "Omsk NM", 3, "10", currY, ovelseDef.omsknavn1, getSeriesStringTab(resultat.delsumOmskytingNm, 1)[0], out currY, x1OvelseCol, x2OvelseCol);
                    }
                }
                
                // No inner-hit total here, only the points total at column 5.
                currY = currY + y3OvelseBottomSumLine;
                Label totSumDrop = new Label();
                totSumDrop.AutoSize = true;
                totSumDrop.Name = "lblSumTot";
                totSumDrop.Text = resultat.totsum.ToString();
                totSumDrop.Location = new Point(x5OvelseCol, currY);
                int indexStop;
                // Status block and save button are placed as in the other layouts.
                createStatusButtons(resultat.statinit, resultat.statincomplete, resultat.statcomplete, resultat.statdns, resultat.statdnf, resultat.statdsq, resultat.dsqCause, resultat.kommentar, out indexStop, x6OvelseLagreBtn, 20);
                currY = indexStop + 20;

                Button btnLagre = new Button();
                btnLagre.Text = "&Lagre";
                btnLagre.Width = 75;
                btnLagre.Height = 23;
                btnLagre.Location = new Point(x6OvelseLagreBtn, currY);
                btnLagre.Click -= new System.EventHandler(luftBtnLagre_Event);
                btnLagre.Click += new System.EventHandler(luftBtnLagre_Event);

                splitContainer1.Panel2.Controls.Add(totSumDrop);
                splitContainer1.Panel2.Controls.Add(btnLagre);

                // skivenrFra and skivenrTil are not null-checked here, and a null value throws.
                if (!resultat.skivenrFra.Equals(string.Empty) || !resultat.skivenrTil.Equals(string.Empty))
                {
                    Label lblSkiveNr = new Label();
                    lblSkiveNr.AutoSize = true;
                    lblSkiveNr.Name = "lblSkiveNr";
                    lblSkiveNr.Text = "Skivenr:  " + resultat.skivenrFra + " - " + resultat.skivenrTil;
                    lblSkiveNr.Location = new Point(x1OvelseCol, currY + 35);
                    splitContainer1.Panel2.Controls.Add(lblSkiveNr);
                }

                Label lblUpdated = new Label();
                lblUpdated.Name = "lblUpdated";
                lblUpdated.AutoSize = true;
                lblUpdated.Text = WelveVio.Globals.formatUpdateString(currResultat.oppdatert, currResultat.oppdatertAv);
                lblUpdated.Location = new Point(x6OvelseLagreBtn, currY + 35);
                lblUpdated.Font = fontOppdatert;
                lblUpdated.ForeColor = SystemColors.AppWorkspace;
                splitContainer1.Panel2.Controls.Add(lblUpdated);
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:luftCreateOvelseDefObjects: " + ex.ToString());
            }
        }

        /// <summary>
        /// Create del øvelse object
        /// </summary>
        /// <param name="maxLen"></param>
        /// <param name="id"></param>
        /// <param name="startY"></param>
        /// <param name="delovelsenavn"></param>
        /// <param name="serier"></param>
        /// <param name="sumDelOvelse"></param>
        /// <param name="serierDelOvelse"></param>
        /// <param name="delsumDelOvelse"></param>
        /// <param name="currY"></param>
        private void luftCreateDelOvelse(int maxLen, string id, int startY, string delovelsenavn, int serier, int sumDelOvelse, string[] serierDelOvelse, string[] delsumDelOvelse, out int currY, int xCol1, int xCol2, int xCol3, int xCol4, int xCol5)
        {
            currY = startY;
            try
            {
                // Boxes are 65 px wide, between the field and target widths.
                int txtWidth = 65;

                currY = currY + y1DelOvelseLblDistance;
                Label delovelseLbl = new Label();
                delovelseLbl.AutoSize = true;
                delovelseLbl.Text = delovelsenavn;
                delovelseLbl.Location = new Point(xCol1, currY);
                delovelseLbl.Font = fontDelOvelse;

                splitContainer1.Panel2.Controls.Add(delovelseLbl);
                currY = currY + y2DelOvelseTxtStartDistance;

                for (int i = 0; i < serier; i++)
                {
                    string txt = string.Empty;
                    if (serierDelOvelse[i] != null)
                    {
                        txt = serierDelOvelse[i];
                    }
                    // The per-series sum defaults to '0' when nothing usable is stored.
                    string delsum = "0";
                    if (delsumDelOvelse[i] != null)
                    {
                        delsum = delsumDelOvelse[i];
                    }

                    Label serieLbl = new Label();
                    serieLbl.AutoSize = true;
                    serieLbl.Name = "lblSerie" + delovelsenavn + i.ToString() + id;
                    serieLbl.Text = "Serie " + (i + 1).ToString() + ":";
                    serieLbl.Location = new Point(xCol1, currY + y2DelOvelseTxtLblDelta);

                    TextBox ttb = new TextBox();
                    ttb.Name = "txt" + delovelsenavn + i.ToString() + id;
                    ttb.MaxLength = maxLen;
                    ttb.Text = txt;
                    ttb.Width = txtWidth;
                    ttb.Location = new Point(xCol2, currY);
                    ttb.KeyDown += new System.Windows.Forms.KeyEventHandler(luftTxt_KeyDown);
                    ttb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(luftTxt_KeyPress);
                    ttb.Enter += new EventHandler(cmnTxt_Enter);                    
                    Label sumLbl = new Label();
                    sumLbl.AutoSize = true;
                    sumLbl.Name = "lblSum" + delovelsenavn + i.ToString() + id;
                    sumLbl.Text = delsum;
                    // Per-series sum at column 4 (x 275); column 3 stays empty in this layout.
                    sumLbl.Location = new Point(xCol4, currY + y2DelOvelseTxtLblDelta);

                    splitContainer1.Panel2.Controls.Add(serieLbl);
                    splitContainer1.Panel2.Controls.Add(ttb);                    
                    splitContainer1.Panel2.Controls.Add(sumLbl);

                    // Each series row takes 26 px.
                    currY = currY + y3DelOvelseTxtBottomDistance;
                }

                Label delOvelseSumLbl = new Label();
                delOvelseSumLbl.AutoSize = true;
                delOvelseSumLbl.Name = "lblDelOvelseSum" + delovelsenavn + id;
                delOvelseSumLbl.Text = sumDelOvelse.ToString();
                delOvelseSumLbl.Location = new Point(xCol5, currY + y2DelOvelseTxtLblDelta);
                splitContainer1.Panel2.Controls.Add(delOvelseSumLbl);
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:luftCreateDelOvelse: " + ex.ToString());
            }
        }

        /// <summary>
        /// Lets "/" stand in for "X" on the numeric keypad. Air events have no "O" mark.
        /// </summary>
        private void luftTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '/' arrives as 'X'; luftTxt_KeyDown lets Divide and Shift+7 through so it gets here.
            // '*' is not mapped.
            if (e.KeyChar == '/')
            {
                e.KeyChar = 'X';
            }
            return;
        }

        /// <summary>
        /// Normalize luftTxt to contingent format
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void luftTxt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (!luftAllowedKeyVal.Contains(kc.ConvertToString(e.KeyData).Replace("D", "")))
                {
                    // Backspace, minus, the arrows and Delete pass, as in the target filter.
                    if (e.KeyCode == Keys.Back || e.KeyCode == Keys.OemMinus ||
                        e.KeyCode == Keys.Right || e.KeyCode == Keys.Left || e.KeyCode == Keys.Delete)
                    {
                        return;
                    }
                    else if (e.Shift && e.KeyCode == Keys.X  || e.Shift && e.KeyCode == Keys.D7 )
                    {
                        // Shifted X and Shift+7 pass; shifted O does not, since the air layout has
                        // no O mark.
                        return;
                    }
                    else if (e.Control && e.KeyCode == Keys.C || e.Control && e.KeyCode == Keys.V || e.Control && e.KeyCode == Keys.X)
                    {
                        return;
                    }
                    else if (e.KeyCode == Keys.NumPad9 || e.KeyCode == Keys.NumPad8 || e.KeyCode == Keys.NumPad7 ||
                        e.KeyCode == Keys.NumPad6 || e.KeyCode == Keys.NumPad5 || e.KeyCode == Keys.NumPad4 ||
                        e.KeyCode == Keys.NumPad3 || e.KeyCode == Keys.NumPad2 || e.KeyCode == Keys.NumPad1 || e.KeyCode == Keys.Subtract || e.KeyCode == Keys.Divide)
                    {
                        // Keypad digits 1 to 9, Subtract and Divide pass; Multiply does not, and
                        // NumPad0 is not listed.
                        return;
                    }
                    else if (e.KeyCode == Keys.Return)
                    {
                        e.SuppressKeyPress = true;
                        SelectNextControl((Control)sender, true, true, true, true);
                        return;
                    }
                    // Any other key is dropped.
                    e.SuppressKeyPress = true;
                }
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:luftTxt_KeyDown: " + ex.ToString());
            }
        }

        void luftBtnLagre_Event(Object sender, EventArgs e)
        {
            try
            {
                if (currResultat == null)
                {
                    return;
                }
                if (currOvelseDef == null)
                {
                    return;
                }
                currResultat.oppdatertAv = WelveVio.Globals.clientNameinrX;
                bool rmRes = getChkClearResStatus();
                if (rmRes) //Remove resultat
                {
                    // Same delete order as the other layouts: wipe, clear boxes, copy status,
                    // send.
                    resultCalc.deleteResultValues(currResultat);
                    luftClearGuiVals();
                    saveStatusButtons();
                    dbClient.updateResultat(currResultat);
                    return;
                }
                bool delPMok = true;
                bool delSMok = true;
                bool delTMok = true;
                bool delFMok = true;
                bool delKSMok = true;
                bool delPRMok = true;
                string serierDelOvelse= string.Empty;
                string delsumDelOvelse = string.Empty;
                int delOvelseSum = 0;
                int totSum = 0;
                
                //Del Ovelse
                if (currOvelseDef.serierpdelovelse1 > 0)
                {
                    // No inner-hit outputs: luftGetSerieString returns only the shot string, the
                    // per-series sums and the sub-event sum.
                    delPMok = luftGetSerieString("1", currOvelseDef.delovelsenavn1, currOvelseDef.serierpdelovelse1, out serierDelOvelse, out delsumDelOvelse, out delOvelseSum);
                    currResultat.serierDelOvelse1 = serierDelOvelse;
                    currResultat.delsumDelOvelse1 = delsumDelOvelse;
                    currResultat.sumDelOvelse1 = delOvelseSum;
                    totSum += delOvelseSum;
                }

                if (currOvelseDef.serierpdelovelse2 > 0)
                {
                    delSMok = luftGetSerieString("2", currOvelseDef.delovelsenavn2, currOvelseDef.serierpdelovelse2, out serierDelOvelse, out delsumDelOvelse, out delOvelseSum);
                    currResultat.serierDelOvelse2 = serierDelOvelse;
                    currResultat.delsumDelOvelse2 = delsumDelOvelse;
                    currResultat.sumDelOvelse2 = delOvelseSum;
                    totSum += delOvelseSum;
                }

                if (currOvelseDef.serierpdelovelse3 > 0)
                {
                    delTMok = luftGetSerieString("3", currOvelseDef.delovelsenavn3, currOvelseDef.serierpdelovelse3, out serierDelOvelse, out delsumDelOvelse, out delOvelseSum);
                    currResultat.serierDelOvelse3 = serierDelOvelse;
                    currResultat.delsumDelOvelse3 = delsumDelOvelse;
                    currResultat.sumDelOvelse3 = delOvelseSum;
                    totSum += delOvelseSum;
                }

                if (currOvelseDef.serierpdelovelse4 > 0)
                {
                    delFMok = luftGetSerieString("4", currOvelseDef.delovelsenavn4, currOvelseDef.serierpdelovelse4, out serierDelOvelse, out delsumDelOvelse, out delOvelseSum);
                    currResultat.serierDelOvelse4 = serierDelOvelse;
                    currResultat.delsumDelOvelse4 = delsumDelOvelse;
                    currResultat.sumDelOvelse4 = delOvelseSum;
                    totSum += delOvelseSum;
                }

                if (currOvelseDef.serierpdelovelse5 > 0)
                {
                    delKSMok = luftGetSerieString("5", currOvelseDef.delovelsenavn5, currOvelseDef.serierpdelovelse5, out serierDelOvelse, out delsumDelOvelse, out delOvelseSum);
                    currResultat.serierDelOvelse5 = serierDelOvelse;
                    currResultat.delsumDelOvelse5 = delsumDelOvelse;
                    currResultat.sumDelOvelse5 = delOvelseSum;
                    totSum += delOvelseSum;
                }

                if (currOvelseDef.serierpdelovelse6 > 0)
                {
                    delPRMok = luftGetSerieString("6", currOvelseDef.delovelsenavn6, currOvelseDef.serierpdelovelse6, out serierDelOvelse, out delsumDelOvelse, out delOvelseSum);
                    currResultat.serierDelOvelse6 = serierDelOvelse;
                    currResultat.delsumDelOvelse6 = delsumDelOvelse;
                    currResultat.sumDelOvelse6 = delOvelseSum;
                    totSum += delOvelseSum;
                }
                
                //Omskyting
                getOmskSerieString("7", currOvelseDef.omsknavn1, out delsumDelOvelse, out delOvelseSum);
                // The plain shoot-off from box 7 is read and stored on every save.
                currResultat.delsumOmskyting = delsumDelOvelse;
                currResultat.totOmskyting = delOvelseSum;
                
                if (currOvelseDef.mestOmskyting)
                {
                    if (currResultat.mestKm)
                    {
                        // KM, DM and NM shoot-offs come from boxes 8, 9 and 10.
                        getOmskSerieString("8", currOvelseDef.omsknavn1, out delsumDelOvelse, out delOvelseSum);
                        currResultat.delsumOmskytingKm = delsumDelOvelse;
                        currResultat.totOmskytingKm = delOvelseSum;
                    }
                    if (currResultat.mestDm)
                    {
                        getOmskSerieString("9", currOvelseDef.omsknavn1, out delsumDelOvelse, out delOvelseSum);
                        currResultat.delsumOmskytingDm = delsumDelOvelse;
                        currResultat.totOmskytingDm = delOvelseSum;
                    }
                    if (currResultat.mestNm)
                    {
                        getOmskSerieString("10", currOvelseDef.omsknavn1, out delsumDelOvelse, out delOvelseSum);
                        currResultat.delsumOmskytingNm = delsumDelOvelse;
                        currResultat.totOmskytingNm = delOvelseSum;
                    }
                }

                // No inner-hit total exists for air results.
                currResultat.totsum = totSum;

                // Only the series ranking is worked out, since air events have no inner-hit
                // ranking.
                bool seriesOk = resultCalc.saveRangSeries(currResultat, currOvelseDef);
                // The six sub-event flags and the ranking result decide validity here.
                if (!delPMok || !delSMok || !delTMok || !delFMok || !delKSMok || !delPRMok || !seriesOk)
                {
                    if(getPublishStatus())
                    {
                        MessageBox.Show("Feil i registrerte verdier. Kontroller at alle verdiene er korrekt registrert for alle seriene." + "\r\n" + "Dersom du vil lagre resultatet midlertidig, sett status til \"Ikke publiser\".");
                        return;
                    }                
                }
                // Updates the sum total and the updated label; the air panel has no inner-hit
                // total label.
                luftUpdateTotalLabels(totSum);
                saveStatusButtons();
                dbClient.updateResultat(currResultat);
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:luftBtnLagre_Event: " + ex.ToString());
            }
        }

        /// <summary>
        /// Read delOvelse serie values from gui
        /// </summary>
        /// <param name="id">gui Id</param>
        /// <param name="delovelsenavn"></param>
        /// <param name="serierpdelovelse"></param>
        /// <returns></returns>
        private bool luftGetSerieString(String id, string delovelsenavn, int serierpdelovelse, out string serierDelOvelse, out string delsumDelOvelse, out int delOvelseSum)
        {
            serierDelOvelse = string.Empty;
            delsumDelOvelse = string.Empty;
            delOvelseSum = 0;

            try
            {
                bool valid = true;
                String txt = string.Empty;
                int parsedSum = 0;
                // Reads each series box by name, scores it and writes its sum label.
                for (int i = 0; i < serierpdelovelse; i++)
                {
                    parsedSum = 0;
                    // The text is upper-cased before scoring and before being stored.
                    txt = ((TextBox)Controls.Find("txt" + delovelsenavn + i.ToString() + id, true)[0]).Text.ToUpper();
                    // Each series needs one character per shot. A ten-mark scores 10, a miss
                    // scores 0, and digits add their value.
                    if (txt.Length == currOvelseDef.skuddpserie)
                    {
                        foreach (Char cz in txt)
                        {
                            // Worked example with 5 shots: '98765' scores 35; a ten mark in place
                            // of the 9 makes it 36.
                            if (cz.Equals(WelveVio.Globals.TiTreff))
                            {
                                parsedSum += 10;
                            }
                            else if (Char.IsNumber(cz))
                            {
                                parsedSum += (int)Char.GetNumericValue(cz);
                            }
                            else if (!cz.Equals(WelveVio.Globals.Bom))
                            {
                                valid = false;
                            }
                        }
                    }
                    else
                    {
                        // A wrong length scores 0 for the series, but its text is still stored.
                        valid = false;
                    }
                    ((Label)Controls.Find("lblSum" + delovelsenavn + i.ToString() + id, true)[0]).Text = parsedSum.ToString();
                    // Appends the shot text and the series sum, each followed by the delimiter.
                    serierDelOvelse = serierDelOvelse + txt + txtBomDelim;
                    delsumDelOvelse = delsumDelOvelse + parsedSum.ToString() + txtBomDelim;
                    delOvelseSum = delOvelseSum + parsedSum;
                }

                ((Label)Controls.Find("lblDelOvelseSum" + delovelsenavn + id, true)[0]).Text = delOvelseSum.ToString();

                return valid;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:luftGetSerieString: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// update total labels in GUI
        /// </summary>
        /// <param name="totalSum"></param>
        private void luftUpdateTotalLabels(int totalSum)
        {
            // Only the sum and updated labels; the air panel has no inner-hit total, so
            // updateTotalLabels would throw on it.
            try
            {
                ((Label)Controls.Find("lblSumTot", true)[0]).Text = totalSum.ToString();
                ((Label)Controls.Find("lblUpdated", true)[0]).Text = WelveVio.Globals.formatUpdateString(DateTime.Now, WelveVio.Globals.clientNameinrX);
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:luftUpdateTotalLabels: " + ex.ToString());
            }
        }

        /// <summary>
        /// Clear GUI values i cmobobox
        /// </summary>
        /// <returns></returns>
        private bool luftClearGuiVals()
        {
            try
            {
                // Clears sub-events 1 to 6, the plain shoot-off and whichever KM, DM and NM boxes
                // were built.
                if (currOvelseDef.serierpdelovelse1 > 0)
                {
                    luftClearSerieStringVals("1", currOvelseDef.delovelsenavn1, currOvelseDef.serierpdelovelse1);
                }

                if (currOvelseDef.serierpdelovelse2 > 0)
                {
                    luftClearSerieStringVals("2", currOvelseDef.delovelsenavn2, currOvelseDef.serierpdelovelse2);
                }

                if (currOvelseDef.serierpdelovelse3 > 0)
                {
                    luftClearSerieStringVals("3", currOvelseDef.delovelsenavn3, currOvelseDef.serierpdelovelse3);
                }

                if (currOvelseDef.serierpdelovelse4 > 0)
                {
                    luftClearSerieStringVals("4", currOvelseDef.delovelsenavn4, currOvelseDef.serierpdelovelse4);
                }

                if (currOvelseDef.serierpdelovelse5 > 0)
                {
                    luftClearSerieStringVals("5", currOvelseDef.delovelsenavn5, currOvelseDef.serierpdelovelse5);
                }

                if (currOvelseDef.serierpdelovelse6 > 0)
                {
                    luftClearSerieStringVals("6", currOvelseDef.delovelsenavn6, currOvelseDef.serierpdelovelse6);
                }

                // Box 7 always exists in the air panel, so it is always cleared.
                clearOmskSerieString("7", currOvelseDef.omsknavn1);

                if (currOvelseDef.mestOmskyting)
                {
                    if (currResultat.mestKm)
                    {
                        clearOmskSerieString("8", currOvelseDef.omsknavn1);
                    }
                    if (currResultat.mestDm)
                    {
                        clearOmskSerieString("9", currOvelseDef.omsknavn1);
                    }
                    if (currResultat.mestNm)
                    {
                        clearOmskSerieString("10", currOvelseDef.omsknavn1);
                    }
                }

                luftUpdateTotalLabels(0);
                return true;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:luftClearGuiVals: " + ex.ToString());
                return false;
            }
        }

        private void luftClearSerieStringVals(string id, string delovelsenavn, int serierpdelovelse)
        {
            try
            {
                // Empties each series box and sum label, then the sub-event sum.
                for (int i = 0; i < serierpdelovelse; i++)
                {
                    ((TextBox)Controls.Find("txt" + delovelsenavn + i.ToString() + id, true)[0]).Text = string.Empty;
                    ((Label)Controls.Find("lblSum" + delovelsenavn + i.ToString() + id, true)[0]).Text = string.Empty;
                }
                ((Label)Controls.Find("lblDelOvelseSum" + delovelsenavn + id, true)[0]).Text = string.Empty;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:luftClearSerieStringVals: " + ex.ToString());
            }
        }

        /// <summary>
        /// Return count of series in ovelse_def
        /// </summary>
        /// <param name="ovd"></param>
        /// <returns></returns>
        private int getOvelseDefSeriesCount(SyneTro.OvelseDef ovd)
        {
            // Sum of the series across all eight sub-events.
            try
            {
                // Example: counts 2 and 3 with the rest 0 give 5.
                return ovd.serierpdelovelse1 + ovd.serierpdelovelse2 + ovd.serierpdelovelse3 + ovd.serierpdelovelse4 + ovd.serierpdelovelse5 + ovd.serierpdelovelse6 + ovd.serierpdelovelse7 + ovd.serierpdelovelse8;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:getOvelseDefSeriesCount: " + ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Selects all text on focus, so a typed value replaces the old one.
        /// </summary>
        private void cmnTxt_Enter(object sender, EventArgs e)
        {
            try
            {
                TextBox tb = (TextBox)sender;
                // Whitespace-only text is not selected; the caret stays where it lands.
                if (!string.IsNullOrWhiteSpace(tb.Text))
                {
                    // Selecting the whole text lets the next keystroke replace the old value.
                    tb.SelectionStart = 0;
                    tb.SelectionLength = tb.Text.Length;
                }
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:cmnTxt_Enter: " + ex.ToString());
            }
        }

        /// <summary>
        /// Get status buttons for DNS/DNF/DSQ
        /// </summary>
        /// <returns></returns>
        private void createStatusButtons(bool init, bool incomplete, bool complete, bool dns, bool dnf, bool dsq, string dsqTxt, string comment,out int yCurr, int xStart, int yDelta)
        {
            // Always starts at 5; the caller's series area does not move this block.
            yCurr = 5;
            try
            {
                Label lblComment = new Label();
                lblComment.Name = "lblComment";
                lblComment.Text = "Kommentar:";
                lblComment.Location = new Point(xStart, yCurr);
                lblComment.AutoSize = true;
                // Worked positions with yDelta 20: comment box at 23, 'Ikke publiser' at 83, DNF
                // 103, DNS 123, DSQ with the delete box and rule field at 143, 'Publiser' at 163,
                // and yCurr ends at 183.
                yCurr = yCurr + 18;

                TextBox txtComment = new TextBox();
                txtComment.Name = "txtComment";
                // Shows the stored comment; saveStatusButtons reads it back by the name
                // txtComment.
                txtComment.Text = comment;
                txtComment.Location = new Point(xStart, yCurr);
                txtComment.Multiline = true;
                txtComment.Width = 194;
                txtComment.Height = 50;
                // The 50 px comment box plus a 10 px gap.
                yCurr = yCurr + 60;

                RadioButton radIncomplete = new RadioButton();
                radIncomplete.Name = "radIncomplete";
                radIncomplete.Text = "Ikke publiser";
                radIncomplete.Location = new Point(xStart, yCurr);
                radIncomplete.AutoSize = true;
                // A result in its initial state never shows "Ikke publiser". It defaults to
                // "Publiser" below.
                if (!init)
                {
                    // For results not in their initial state, the stored flag decides.
                    radIncomplete.Checked = incomplete;
                }
                yCurr = yCurr + yDelta;



                // All the status radios share Panel2, so Windows Forms lets only one be checked at
                // a time.
                RadioButton radDnf = new RadioButton();
                radDnf.Name = "radDnf";
                radDnf.Text = "DNF";
                radDnf.Location = new Point(xStart, yCurr);
                // DNF, DNS and DSQ radios take their stored flags directly.
                radDnf.Checked = dnf;
                radDnf.AutoSize = true;
                yCurr = yCurr + yDelta;
                
                RadioButton radDns = new RadioButton();
                radDns.Name = "radDns";
                radDns.Text = "DNS";
                radDns.Location = new Point(xStart, yCurr);
                radDns.Checked = dns;
                radDns.AutoSize = true;
                yCurr = yCurr + yDelta;
                
                RadioButton radDsq = new RadioButton();
                radDsq.Name = "radDsq";
                radDsq.Text = "DSQ";
                radDsq.Location = new Point(xStart, yCurr);
                radDsq.Checked = dsq;
                radDsq.AutoSize = true;
                radDsq.CheckedChanged -= new System.EventHandler(RadDsq_CheckedChanged);
                // Only the DSQ radio gets a handler, since only it enables the delete box and the
                // rule field.
                radDsq.CheckedChanged += new System.EventHandler(RadDsq_CheckedChanged);

                CheckBox chkClearRes = new CheckBox();
                chkClearRes.Name = "chkClearRes";
                chkClearRes.Text = "Slett resultat";
                // The delete box sits 60 px right of the DSQ radio on the same row.
                chkClearRes.Location = new Point(xStart + 60, yCurr);
                // Delete and the DSQ rule field are enabled only while DSQ is chosen.
                chkClearRes.Enabled = dsq;
                // Starts unticked on every build, so a delete needs a fresh tick each time.
                chkClearRes.Checked = false;
                chkClearRes.AutoSize = true;

                System.Windows.Forms.TextBox txtDsqCause = new System.Windows.Forms.TextBox();
                txtDsqCause.Name = "txtDsqCause";
                txtDsqCause.Text = dsqTxt;
                txtDsqCause.Width = 35;
                // Rule field 158 px right of the column, with its '(regel)' label at 195.
                txtDsqCause.Location = new Point(xStart + 158, yCurr);
                txtDsqCause.Enabled = dsq;
                // Kept out of the tab order so keyboard entry skips it.
                txtDsqCause.TabStop = false;
                Label lblDsqCause = new Label();
                lblDsqCause.Name = "lblDsqCauseInfo";
                lblDsqCause.Text = "(regel)";
                lblDsqCause.Location = new Point(xStart + 195, yCurr);
                lblDsqCause.Enabled = dsq;
                lblDsqCause.AutoSize = true;

                yCurr = yCurr + yDelta;
                RadioButton radComplete = new RadioButton();
                radComplete.Name = "radComplete";
                radComplete.Text = "Publiser";
                radComplete.Location = new Point(xStart, yCurr);
                // 'Publiser' takes the stored complete flag; for an initial result it is forced on
                // below.
                radComplete.Checked = complete;
                radComplete.AutoSize = true;

                yCurr = yCurr + yDelta;

                // A new result starts as "Publiser". Since it is set last, it wins over the other
                // radios.
                if (init)
                {
                    radComplete.Checked = true;
                }

                splitContainer1.Panel2.Controls.Add(lblComment);
                splitContainer1.Panel2.Controls.Add(txtComment);
                splitContainer1.Panel2.Controls.Add(radIncomplete);
                splitContainer1.Panel2.Controls.Add(radDns);
                splitContainer1.Panel2.Controls.Add(radDnf);
                splitContainer1.Panel2.Controls.Add(radDsq);
                splitContainer1.Panel2.Controls.Add(chkClearRes);
                splitContainer1.Panel2.Controls.Add(radComplete);
                splitContainer1.Panel2.Controls.Add(txtDsqCause);
                splitContainer1.Panel2.Controls.Add(lblDsqCause);
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:createStatusButtons: " + ex.ToString());
            }
        }

        private void RadDsq_CheckedChanged(object sender, EventArgs e)
        {
            try
            {                
                CheckBox chkRm = new CheckBox();
                // Found by name, since the status controls are built in createStatusButtons and
                // not kept in fields.
                chkRm = (CheckBox)Controls.Find("chkClearRes", true)[0];
                TextBox txtDsqTxt = new TextBox();
                txtDsqTxt = (TextBox)Controls.Find("txtDsqCause", true)[0];
                Label lblCause = new Label();
                lblCause = (Label)Controls.Find("lblDsqCauseInfo", true)[0];

                // The sender is the DSQ radio; this fires both when it is chosen and when another
                // status takes its place.
                if (((RadioButton)sender).Checked)
                {
                    // Choosing DSQ enables the delete box, the rule field and its label.
                    chkRm.Enabled = true;
                    txtDsqTxt.Enabled = true;
                    lblCause.Enabled = true;
                }
                else
                {
                    // Leaving DSQ also unticks delete, so a hidden delete can never run on save.
                    chkRm.Checked = false;
                    chkRm.Enabled = false;
                    txtDsqTxt.Enabled = false;
                    lblCause.Enabled = false;
                }                
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:RadDsq_CheckedChanged: " + ex.ToString());
            }
        }
        
        /// <summary>
        /// Is remove results checked
        /// </summary>
        /// <returns></returns>
        private bool getChkClearResStatus()
        {
            try
            {
                CheckBox rmResChk = new CheckBox();
                // Find returns an empty array when no such control exists; the index then throws
                // and the catch returns false.
                rmResChk = (CheckBox)Controls.Find("chkClearRes", true)[0];
                if (rmResChk.Checked)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:getChkClearResStatus: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Should results be published?
        /// </summary>
        /// <returns></returns>
        private bool getPublishStatus()
        {
            try
            {
                RadioButton radPubliser = new RadioButton();
                // Same lookup; a missing radio gives false through the catch.
                radPubliser = (RadioButton)Controls.Find("radComplete", true)[0];
                return radPubliser.Checked;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:getPublishStatus: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Copies the status controls into currResultat and clears statinit, so the next build
        /// shows the saved status instead of the default.
        /// </summary>
        private void saveStatusButtons()
        {
            try
            {
                TextBox txtCom = new TextBox();
                txtCom = (TextBox)Controls.Find("txtComment", true)[0];
                // Comment and DSQ rule text are copied as typed.
                currResultat.kommentar = txtCom.Text;
                TextBox txtDsqTxt = new TextBox();
                txtDsqTxt = (TextBox)Controls.Find("txtDsqCause", true)[0];
                currResultat.dsqCause = txtDsqTxt.Text;
                RadioButton radPubliser = new RadioButton();
                radPubliser = (RadioButton)Controls.Find("radIncomplete", true)[0];
                // Each radio's state is copied to its own flag.
                currResultat.statincomplete = radPubliser.Checked;
                radPubliser = (RadioButton)Controls.Find("radDns", true)[0];
                currResultat.statdns = radPubliser.Checked;
                radPubliser = (RadioButton)Controls.Find("radDnf", true)[0];
                currResultat.statdnf = radPubliser.Checked;
                radPubliser = (RadioButton)Controls.Find("radDsq", true)[0];
                currResultat.statdsq = radPubliser.Checked;
                radPubliser = (RadioButton)Controls.Find("radComplete", true)[0];
                currResultat.statcomplete = radPubliser.Checked;
                currResultat.statinit = false;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:saveStatusButtons: " + ex.ToString());
            }
        }

        /// <summary>
        /// Create omskyting
        /// </summary>
        /// <param name="lblText"></param>
        /// <param name="maxLen"></param>
        /// <param name="id"></param>
        /// <param name="startY"></param>
        /// <param name="delovelsenavn"></param>
        /// <param name="delsumDelOvelse"></param>
        /// <param name="currY"></param>
        private void createOmskyting(bool finale, string lblText, int maxLen, string id, int startY, string delovelsenavn, string delsumDelOvelse, out int currY, int xCol1, int xCol2)
        {
            currY = startY;
            try
            {
                // Shoot-off boxes are 45 px wide.
                int txtWidth = 45;

                // Shoot-off fields start one text-row step below the previous block.
                currY = currY + y2DelOvelseTxtStartDistance;

                Label serieLbl = new Label();
                serieLbl.AutoSize = true;
                // Label named 'lblOmskSerie' + field name + id; nothing in this class looks it up.
                serieLbl.Name = "lblOmskSerie" + delovelsenavn + id;
                serieLbl.Text = lblText + ":";
                serieLbl.Location = new Point(xCol1, currY + y2DelOvelseTxtLblDelta);

                TextBox ttb = new TextBox();
                // Box named 'txtOmsk' + field name + id; getOmskSerieString and
                // clearOmskSerieString rebuild the same string.
                ttb.Name = "txtOmsk" + delovelsenavn + id;
                // maxLen is 5 for the final and 3 for shoot-offs, as the builders pass it.
                ttb.MaxLength = maxLen;
                ttb.Text = delsumDelOvelse;
                ttb.Width = txtWidth;
                ttb.Location = new Point(xCol2, currY);
                // Shoot-off fields are left out of the Tab order, so normal series entry skips
                // them.
                ttb.TabStop = false;
                // A grey background sets shoot-off boxes apart from series boxes.
                ttb.BackColor = System.Drawing.Color.Gainsboro;
                ttb.Enter += new EventHandler(cmnTxt_Enter);
                // The final box also accepts the comma key for decimals; shoot-off boxes take
                // digits only.
                if (finale)
                {
                    ttb.KeyDown += new System.Windows.Forms.KeyEventHandler(cmnNumTxtComma_KeyDown);
                }
                else
                {
                    ttb.KeyDown += new System.Windows.Forms.KeyEventHandler(cmnNumTxt_KeyDown);
                }
                
                splitContainer1.Panel2.Controls.Add(serieLbl);
                splitContainer1.Panel2.Controls.Add(ttb);
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:createOmskyting: " + ex.ToString());
            }
        }

        /// <summary>
        /// Text that does not parse returns false with 0 and an empty string. The callers ignore
        /// the return and save those values.
        /// </summary>
        private bool getOmskSerieString(String id, string delovelsenavn, out string delsumDelOvelse, out int delOvelseSum)
        {
            delsumDelOvelse = string.Empty;
            delOvelseSum = 0;
            try
            {
                string txtBoxText = string.Empty;
                // Looked up by the name createOmskyting gave the box.
                txtBoxText = ((TextBox)Controls.Find("txtOmsk" + delovelsenavn + id, true)[0]).Text;
                // Example: an empty box yields 0 and an empty string; '12' yields 12 and '12'
                // followed by the delimiter.
                if (!int.TryParse(txtBoxText, out delOvelseSum))
                {
                    return false;
                }
                
                // Stored as one "value;" entry, the same format as a one-series delimited string.
                delsumDelOvelse = delsumDelOvelse + delOvelseSum.ToString() + txtBomDelim;
                return true;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:getOmskSerieString: " + ex.ToString());
                return false;
            }
        }

        private bool getOmskSerieString(String id, string delovelsenavn, out string delsumDelOvelse, out double delOvelseSum)
        {
            delsumDelOvelse = string.Empty;
            delOvelseSum = 0;
            try
            {
                string txtBoxText = string.Empty;
                txtBoxText = ((TextBox)Controls.Find("txtOmsk" + delovelsenavn + id, true)[0]).Text;
                // Parses with the current culture: where the decimal mark is a comma, '10,5' gives
                // 10.5; where it is a period, the comma counts as a group separator and '10,5'
                // gives 105.
                if (!double.TryParse(txtBoxText, out delOvelseSum))
                {
                    return false;
                }

                // double.ToString uses the current culture, so the decimal mark stored depends on
                // the machine's locale.
                delsumDelOvelse = delsumDelOvelse + delOvelseSum.ToString() + txtBomDelim;
                return true;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:getOmskSerieString: " + ex.ToString());
                return false;
            }
        }

        private bool clearOmskSerieString(string id, string delovelsenavn)
        {
            try
            {               
                ((TextBox)Controls.Find("txtOmsk" + delovelsenavn + id, true)[0]).Text = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:clearOmskSerieString: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Allows digits and editing, navigation and clipboard keys. Every other key is dropped.
        /// </summary>
        private void cmnNumTxt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Digit keys are compared as key codes directly, without the KeysConverter step
                // used by the series filters.
                if (e.KeyCode == Keys.D9 || e.KeyCode == Keys.D8 || e.KeyCode == Keys.D7 ||
                        e.KeyCode == Keys.D6 || e.KeyCode == Keys.D5 || e.KeyCode == Keys.D4 ||
                        e.KeyCode == Keys.D3 || e.KeyCode == Keys.D2 || e.KeyCode == Keys.D1 || e.KeyCode == Keys.D0)
                {
                    return;
                }
                else if (e.KeyCode == Keys.NumPad9 || e.KeyCode == Keys.NumPad8 || e.KeyCode == Keys.NumPad7 ||
                    e.KeyCode == Keys.NumPad6 || e.KeyCode == Keys.NumPad5 || e.KeyCode == Keys.NumPad4 ||
                    e.KeyCode == Keys.NumPad3 || e.KeyCode == Keys.NumPad2 || e.KeyCode == Keys.NumPad1 || e.KeyCode == Keys.NumPad0)
                {
                    return;
                }
                else if (e.KeyCode == Keys.Back || e.KeyCode == Keys.OemMinus ||
                        e.KeyCode == Keys.Right || e.KeyCode == Keys.Left || e.KeyCode == Keys.Delete)
                {
                    // The minus key passes, and int.TryParse accepts a leading minus, so a
                    // negative shoot-off value can be saved.
                    return;
                }
                else if (e.Control && e.KeyCode == Keys.C || e.Control && e.KeyCode == Keys.V || e.Control && e.KeyCode == Keys.X)
                {
                    return;
                }
                // Any other key is dropped.
                e.SuppressKeyPress = true;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:cmnNumTxt_KeyDown: " + ex.ToString());
            }
        }

        /// <summary>
        /// Same as cmnNumTxt_KeyDown, but also allows the comma key for decimal final scores.
        /// </summary>
        private void cmnNumTxtComma_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.D9 || e.KeyCode == Keys.D8 || e.KeyCode == Keys.D7 ||
                        e.KeyCode == Keys.D6 || e.KeyCode == Keys.D5 || e.KeyCode == Keys.D4 ||
                        e.KeyCode == Keys.D3 || e.KeyCode == Keys.D2 || e.KeyCode == Keys.D1 || e.KeyCode == Keys.D0)
                {
                    return;
                }
                else if (e.KeyCode == Keys.NumPad9 || e.KeyCode == Keys.NumPad8 || e.KeyCode == Keys.NumPad7 ||
                    e.KeyCode == Keys.NumPad6 || e.KeyCode == Keys.NumPad5 || e.KeyCode == Keys.NumPad4 ||
                    e.KeyCode == Keys.NumPad3 || e.KeyCode == Keys.NumPad2 || e.KeyCode == Keys.NumPad1 || e.KeyCode == Keys.NumPad0)
                {
                    return;
                }
                else if (e.KeyCode == Keys.Back || e.KeyCode == Keys.OemMinus ||
                        e.KeyCode == Keys.Right || e.KeyCode == Keys.Left || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Oemcomma)
                {
                    // The comma key adds the decimal mark; the keypad Decimal key is not listed.
                    return;
                }
                else if (e.Control && e.KeyCode == Keys.C || e.Control && e.KeyCode == Keys.V || e.Control && e.KeyCode == Keys.X)
                {
                    return;
                }
                e.SuppressKeyPress = true;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:cmnNumTxtComma_KeyDown: " + ex.ToString());
            }
        }

        /// <summary>
        /// Get array from delim. serie string
        /// </summary>
        /// <param name="str"></param>
        /// <param name="series"></param>
        /// <returns></returns>
        private string[] getSeriesStringTab(string str, int series)
        {
            try
            {                
                // A missing string gives an all-null array of the requested size.
                if (str == null)
                {
                    return new string[series];
                }
                else if (str.Equals(string.Empty))
                {
                    return new string[series];
                }
                // The trailing delimiter is removed first, or Split would add an empty last value
                // and the count would be off by one. Example: "95;98;" gives ["95","98"].
                if (str.EndsWith(txtBomDelim))
                {
                    str = str.Substring(0, str.Length - 1);
                }

                // Splitting uses ';', so txtBomDelim must be ';' for the trailing trim above and
                // this split to agree.
                char[] delim = new char[] { ';' };
                string[] sTab = str.Split(delim);
                // The count must match the definition exactly; any mismatch discards all stored
                // values.
                if (sTab.Length == series)
                {
                    return sTab;
                }
                else
                {
                    // Example: 'a;b;c' with 2 series gives two nulls.
                    return new string[series];
                }                
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:getSeriesStringTab: " + ex.ToString());
                return new string[series];
            }
        }

        /// <summary>
        /// Get array from delim. serie string
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string[] getSeriesStringTab(string str)
        {
            try
            {
                // Null or empty gives an empty array, so the caller's cell loop writes blanks.
                if (string.IsNullOrEmpty(str))
                {
                    return new string[0];
                }

                if (str.EndsWith(txtBomDelim))
                {
                    str = str.Substring(0, str.Length - 1);
                }
                char[] delim = new char[] { ';' };
                string[] sTab = str.Split(delim);
                // Returns as many values as were stored, with no check against a series count.
                return sTab;
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:getSeriesStringTab: " + ex.ToString());
                return new string[0];
            }
        }

        /// <summary>
        /// update total labels in GUI
        /// </summary>
        /// <param name="totalInnerTreff"></param>
        /// <param name="totalSum"></param>
        private void updateTotalLabels(int totalInnerTreff, int totalSum)
        {
            // Expects lblInnerTreffTot, which only the target and field panels create.
            try
            {
                ((Label)Controls.Find("lblInnerTreffTot", true)[0]).Text = totalInnerTreff.ToString();
                ((Label)Controls.Find("lblSumTot", true)[0]).Text = totalSum.ToString();
                ((Label)Controls.Find("lblUpdated", true)[0]).Text = WelveVio.Globals.formatUpdateString(DateTime.Now, WelveVio.Globals.clientNameinrX);
            }
            catch (Exception ex)
            {
                errorLog("SFP.GUI.SfpResReg:updateTotalLabels: " + ex.ToString());
            }
        }

        /***********************************
        *
        * Designer code
        *
        ************************************/
        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            // Fonts are disposed together with the designer components.
            if (disposing && (components != null))
            {
                components.Dispose();

                // Only two of the three form fonts are disposed here.
                fontOvelse.Dispose();
                fontDelOvelse.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Participant mode: the first combo lists participants and the second their results as
        /// 'event [squad nr]'.
        /// </summary>
        private RadioButton radDeltaker;
        /// <summary>
        /// Squad mode is checked at design time, so the form opens in it.
        /// </summary>
        private RadioButton radStartLag;
        /// <summary>
        /// Second combo with result ids; disabled in table mode.
        /// </summary>
        private ComboBox cmboDrop2;
        /// <summary>
        /// First combo with squads or participants, depending on the mode.
        /// </summary>
        private ComboBox cmboDrop1;
        /// <summary>
        /// Label text is rewritten by setGuiValues for each mode.
        /// </summary>
        private Label lblResRegCmbo2;
        private Label lblResRegCmbo1;
        private Label label1;
        /// <summary>
        /// Table mode: one squad's results in a grid, for field ranking only.
        /// </summary>
        private RadioButton radStartLagTable;
        /// <summary>
        /// Panel1 holds the fixed 85 px selection strip; Panel2 is the area every builder clears
        /// and fills.
        /// </summary>
        private controls.ScalableSplitContainer splitContainer1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new SFP.controls.ScalableSplitContainer();
            this.radStartLagTable = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.lblResRegCmbo2 = new System.Windows.Forms.Label();
            this.lblResRegCmbo1 = new System.Windows.Forms.Label();
            this.cmboDrop2 = new System.Windows.Forms.ComboBox();
            this.cmboDrop1 = new System.Windows.Forms.ComboBox();
            this.radDeltaker = new System.Windows.Forms.RadioButton();
            this.radStartLag = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.splitContainer1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel1.Controls.Add(this.radStartLagTable);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.lblResRegCmbo2);
            this.splitContainer1.Panel1.Controls.Add(this.lblResRegCmbo1);
            this.splitContainer1.Panel1.Controls.Add(this.cmboDrop2);
            this.splitContainer1.Panel1.Controls.Add(this.cmboDrop1);
            this.splitContainer1.Panel1.Controls.Add(this.radDeltaker);
            this.splitContainer1.Panel1.Controls.Add(this.radStartLag);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Size = new System.Drawing.Size(722, 700);
            this.splitContainer1.SplitterDistance = 85;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // radStartLagTable
            // 
            this.radStartLagTable.AutoSize = true;
            this.radStartLagTable.Location = new System.Drawing.Point(294, 17);
            this.radStartLagTable.Name = "radStartLagTable";
            this.radStartLagTable.Size = new System.Drawing.Size(70, 17);
            this.radStartLagTable.TabIndex = 2;
            this.radStartLagTable.Text = "Felt-tabell";
            this.radStartLagTable.UseVisualStyleBackColor = true;
            this.radStartLagTable.CheckedChanged += new System.EventHandler(this.radStartLagTable_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 78;
            this.label1.Text = "Resultatorganisering:";
            // 
            // lblResRegCmbo2
            // 
            this.lblResRegCmbo2.AutoSize = true;
            this.lblResRegCmbo2.Location = new System.Drawing.Point(196, 44);
            this.lblResRegCmbo2.Name = "lblResRegCmbo2";
            this.lblResRegCmbo2.Size = new System.Drawing.Size(46, 13);
            this.lblResRegCmbo2.TabIndex = 5;
            this.lblResRegCmbo2.Text = "Skivenr:";
            // 
            // lblResRegCmbo1
            // 
            this.lblResRegCmbo1.AutoSize = true;
            this.lblResRegCmbo1.Location = new System.Drawing.Point(12, 44);
            this.lblResRegCmbo1.Name = "lblResRegCmbo1";
            this.lblResRegCmbo1.Size = new System.Drawing.Size(46, 13);
            this.lblResRegCmbo1.TabIndex = 3;
            this.lblResRegCmbo1.Text = "Startlag:";
            // 
            // cmboDrop2
            // 
            this.cmboDrop2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboDrop2.FormattingEnabled = true;
            this.cmboDrop2.Location = new System.Drawing.Point(199, 60);
            this.cmboDrop2.Name = "cmboDrop2";
            this.cmboDrop2.Size = new System.Drawing.Size(167, 21);
            this.cmboDrop2.TabIndex = 4;
            this.cmboDrop2.SelectedIndexChanged += new System.EventHandler(this.cmboDrop2_SelectedIndexChanged);
            // 
            // cmboDrop1
            // 
            this.cmboDrop1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboDrop1.FormattingEnabled = true;
            this.cmboDrop1.Location = new System.Drawing.Point(12, 60);
            this.cmboDrop1.Name = "cmboDrop1";
            this.cmboDrop1.Size = new System.Drawing.Size(167, 21);
            this.cmboDrop1.TabIndex = 3;
            this.cmboDrop1.SelectedIndexChanged += new System.EventHandler(this.cmboDrop1_SelectedIndexChanged);
            // 
            // radDeltaker
            // 
            this.radDeltaker.AutoSize = true;
            this.radDeltaker.Location = new System.Drawing.Point(195, 17);
            this.radDeltaker.Name = "radDeltaker";
            this.radDeltaker.Size = new System.Drawing.Size(65, 17);
            this.radDeltaker.TabIndex = 1;
            this.radDeltaker.Text = "Deltaker";
            this.radDeltaker.UseVisualStyleBackColor = true;
            this.radDeltaker.CheckedChanged += new System.EventHandler(this.radDeltaker_CheckedChanged);
            // 
            // radStartLag
            // 
            this.radStartLag.AutoSize = true;
            this.radStartLag.Checked = true;
            this.radStartLag.Location = new System.Drawing.Point(131, 17);
            this.radStartLag.Name = "radStartLag";
            this.radStartLag.Size = new System.Drawing.Size(61, 17);
            this.radStartLag.TabIndex = 0;
            this.radStartLag.TabStop = true;
            this.radStartLag.Text = "Startlag";
            this.radStartLag.UseVisualStyleBackColor = true;
            this.radStartLag.CheckedChanged += new System.EventHandler(this.radStartLag_CheckedChanged);
            // 
            // SfpResReg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(739, 591);
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Name = "SfpResReg";
            this.TabText = "Resultatregistrering";
            this.Text = " Resultatregistrering";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
