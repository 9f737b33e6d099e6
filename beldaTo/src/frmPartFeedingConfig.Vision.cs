/*
 * Event handlers for the part-feeding configuration form cover vision sequence and object
 * selection, the calibration property grid, feeder and backlight buttons, and keystroke filters on
 * text boxes. Most handlers first look up the part being edited as
 * AppMain.PartFeeding.Parts[m_currPartIndex], so m_currPartIndex must point at a valid part before
 * any of them run. The vision combo handlers rebuild their object lists from m_vision and put back
 * a previous choice when its name still exists. The grid handler writes validated numbers straight
 * into that part's calibration fields. Most handlers finish by calling DataChanged, and a rejected
 * grid value returns before that call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using beldaNor;
using ecEZGUI;

namespace beldaTo
{
  internal partial class frmPartFeedingConfig : Form
  {
    /// <summary>
    /// Rebuilds the front, back and overlap object lists from the sequence chosen in cmbPartVisSeq.
    /// Index 0 of the sequence combo and of each object list is a caption entry that means no
    /// selection. A negative index, meaning nothing is selected, returns before anything is
    /// touched.
    /// </summary>
    private void cmbPartVisSeq_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cmbPartVisSeq.SelectedIndex < 0)
        return;

      jalmeTix.CVisionSequence visSeq;
      int i, j, k;
      string currFrontObjName, currBackObjName, currOverlapObjName;
      jalmeTix.CVisionObject visObj;

      // The part is read here only for FlipRequired, which decides whether the back object
      // controls can be used.
      CPartFeedPart part = AppMain.PartFeeding.Parts[m_currPartIndex];

      // remember current selections
      if (cmbFrontObj.SelectedIndex > 0)
        currFrontObjName = cmbFrontObj.Text;
      else
        currFrontObjName = null;
      if (cmbBackObj.SelectedIndex > 0)
        currBackObjName = cmbBackObj.Text;
      else
        currBackObjName = null;
      if (cmbOverlapObj.SelectedIndex > 0)
        currOverlapObjName = cmbOverlapObj.Text;
      else
        currOverlapObjName = null;

      // Names are captured before the lists are cleared because Items.Clear drops the selection.
      // Index 0 is stored as null, so a caption entry is never matched again later.
      cmbFrontObj.Items.Clear();
      // Each list gets the same caption entry at index 0. The search loops below therefore start
      // at 1, and the fallback to SelectedIndex 0 always has an item to select.
      cmbFrontObj.Items.Add(beldaNor.CCaptions.GetCaption(5719));
      cmbBackObj.Items.Clear();
      cmbBackObj.Items.Add(beldaNor.CCaptions.GetCaption(5719));
      cmbOverlapObj.Items.Clear();
      cmbOverlapObj.Items.Add(beldaNor.CCaptions.GetCaption(5719));

      // The none entry leaves all three lists holding only the caption and disables them.
      // DataChanged is not called on this path.
      if (cmbPartVisSeq.SelectedIndex == 0)
      {
        // none
        cmbFrontObj.SelectedIndex = 0;
        cmbBackObj.SelectedIndex = 0;
        cmbOverlapObj.SelectedIndex = 0;

        lblFrontObj.Enabled = false;
        cmbFrontObj.Enabled = false;
        lblBackObj.Enabled = false;
        cmbBackObj.Enabled = false;
        lblFrontOverlapObj.Enabled = false;
        cmbOverlapObj.Enabled = false;
      }
      else
      {
        lblFrontObj.Enabled = true;
        cmbFrontObj.Enabled = true;
        // The back object combo is still filled below, but it can be edited only when the current
        // part's FlipRequired is set.
        lblBackObj.Enabled = part.FlipRequired;
        cmbBackObj.Enabled = part.FlipRequired;
        lblFrontOverlapObj.Enabled = true;
        cmbOverlapObj.Enabled = true;

        // get the objects from the vision sequence
        visSeq = m_vision[cmbPartVisSeq.Text];
        // The lookup uses the displayed sequence text. If it returns null, each list keeps only
        // its caption entry and falls back to index 0 further down.
        if (visSeq != null)
        {
          // Sequence objects are read with indexes 1 through Count inclusive. Only the GEO, CORR,
          // POLAR, BLOB and OCR types are offered, and every other type is skipped. V_CODE objects
          // are listed instead in the calibration handler below.
          for (i = 1; i <= visSeq.Objects.Count; i++)
          {
            visObj = visSeq[i];

            switch (visObj.ObjectType)
            {
              case jalmeTix.EObjectTypes.V_GEO:
              case jalmeTix.EObjectTypes.V_CORR:
              case jalmeTix.EObjectTypes.V_POLAR:
              case jalmeTix.EObjectTypes.V_BLOB:
              case jalmeTix.EObjectTypes.V_OCR:
                cmbFrontObj.Items.Add(visObj.Name);
                break;
            }
          }

          // restore current selection if the name is found in the list
          if (currFrontObjName != null)
          {
            // The search skips the caption at index 0 and uses exact, case-sensitive equality. If
            // two objects share a name, the first one wins.
            for (i = 1; i < cmbFrontObj.Items.Count; i++)
            {
              if ((string)cmbFrontObj.Items[i] == currFrontObjName)
              {
                cmbFrontObj.SelectedIndex = i;
                break;
              }
            }
          }

          // back
          for (j = 1; j <= visSeq.Objects.Count; j++)
          {
            visObj = visSeq[j];

            switch (visObj.ObjectType)
            {
              case jalmeTix.EObjectTypes.V_GEO:
              case jalmeTix.EObjectTypes.V_CORR:
              case jalmeTix.EObjectTypes.V_POLAR:
              case jalmeTix.EObjectTypes.V_BLOB:
              case jalmeTix.EObjectTypes.V_OCR:
                cmbBackObj.Items.Add(visObj.Name);
                break;
            }
          }

          // restore current selection if the name is found in the list
          if (currBackObjName != null)
          {
            for (j = 1; j < cmbBackObj.Items.Count; j++)
            {
              if ((string)cmbBackObj.Items[j] == currBackObjName)
              {
                cmbBackObj.SelectedIndex = j;
                break;
              }
            }
          }

          // overlap
          for (k = 1; k <= visSeq.Objects.Count; k++)
          {
            visObj = visSeq[k];

            switch (visObj.ObjectType)
            {
              case jalmeTix.EObjectTypes.V_GEO:
              case jalmeTix.EObjectTypes.V_CORR:
              case jalmeTix.EObjectTypes.V_POLAR:
              case jalmeTix.EObjectTypes.V_BLOB:
              case jalmeTix.EObjectTypes.V_OCR:
                cmbOverlapObj.Items.Add(visObj.Name);
                break;
            }
          }

          // restore current selection if the name is found in the list
          if (currOverlapObjName != null)
          {
            for (k = 1; k < cmbOverlapObj.Items.Count; k++)
            {
              if ((string)cmbOverlapObj.Items[k] == currOverlapObjName)
              {
                cmbOverlapObj.SelectedIndex = k;
                break;
              }
            }
          }

        } // end if visSeq != null

        // If the earlier name was not found, SelectedIndex is still -1 after the clear. It is
        // reset to the caption entry here. Example: front object "A" was selected and the new
        // sequence has no "A", so the front combo shows index 0.
        if (cmbFrontObj.SelectedIndex < 0)
          cmbFrontObj.SelectedIndex = 0;
        if (cmbBackObj.SelectedIndex < 0)
          cmbBackObj.SelectedIndex = 0;
        if (cmbOverlapObj.SelectedIndex < 0)
          cmbOverlapObj.SelectedIndex = 0;

        // This fires for every real sequence choice, even when all three restored selections match
        // what was shown before.
        DataChanged(this, null);

      } // end else

    } // cmbPartVisSeq_SelectedIndexChanged


    /// <summary>
    /// Uses the same rebuild pattern as the part sequence handler, but for one list: cmbCalVisObj
    /// offers only the V_CODE objects of the chosen calibration sequence, after the caption entry
    /// at index 0.
    /// </summary>
    private void cmbCalVisSeq_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cmbCalVisSeq.SelectedIndex < 0)
        return;

      jalmeTix.CVisionSequence visSeq;
      int i;
      string currCalVisObjName;

      // remember current selections
      if (cmbCalVisObj.SelectedIndex > 0)
        currCalVisObjName = cmbCalVisObj.Text;
      else
        currCalVisObjName = null;

      cmbCalVisObj.Items.Clear();
      cmbCalVisObj.Items.Add(beldaNor.CCaptions.GetCaption(5719));

      // The none entry leaves only the caption in the object list, disables it, and skips
      // DataChanged.
      if (cmbCalVisSeq.SelectedIndex == 0)
      {
        // none
        cmbCalVisObj.SelectedIndex = 0;

        lblCalVisObj.Enabled = false;
        cmbCalVisObj.Enabled = false;
      }
      else
      {
        lblCalVisObj.Enabled = true;
        cmbCalVisObj.Enabled = true;

        // get the objects from the vision sequence
        visSeq = m_vision[cmbCalVisSeq.Text];
        // A sequence name that is not found in m_vision gives null, which leaves only the caption
        // entry in the list.
        if (visSeq != null)
        {
          for (i = 1; i <= visSeq.Objects.Count; i++)
          {
            jalmeTix.CVisionObject visObj = visSeq[i];

            // Only V_CODE objects qualify here, so a sequence without any leaves the list at the
            // caption entry alone.
            if (visObj.ObjectType == jalmeTix.EObjectTypes.V_CODE)
            {
              cmbCalVisObj.Items.Add(visObj.Name);
            }
          }

          // restore current selection if the name is found in the list
          if (currCalVisObjName != null)
          {
            for (i = 1; i < cmbCalVisObj.Items.Count; i++)
            {
              if ((string)cmbCalVisObj.Items[i] == currCalVisObjName)
              {
                cmbCalVisObj.SelectedIndex = i;
                break;
              }
            }
          }

        } // end if visSeq != null

        // When no earlier name matched, the index is still -1 after the clear, so the caption
        // entry is selected.
        if (cmbCalVisObj.SelectedIndex < 0)
          cmbCalVisObj.SelectedIndex = 0;

        DataChanged(this, null);
      }

    } // cmbCalVisSeq_SelectedIndexChanged


    /// <summary>
    /// Opens the vision guide modally, then reloads every vision combo and compares the part's
    /// stored names against what the combos now display.
    /// </summary>
    private void btnVisionGuide_Click(object sender, System.EventArgs e)
    {
      CPartFeedPart part = AppMain.PartFeeding.Parts[m_currPartIndex];

      // The wait cursor is set before the modal vision guide opens.
      beldaNor.Utils.SetCursor(Cursors.WaitCursor);

      // The form's window handle is passed to ShowDialog as an Int32 owner value.
      IntPtr ptr = this.Handle;

      // for a proper modal dialog
      AppMain.VisionGuide.ShowDialog(ptr.ToInt32());

      // m_loading is true only while LoadVisionLists repopulates the combos, and it is cleared
      // right after.
      m_loading = true;
      LoadVisionLists();
      m_loading = false;

      // if item not in the list, it will be empty after VisionGuideDone
      if ((!string.IsNullOrEmpty(part.VisSeqName) && string.Compare(part.VisSeqName, cmbPartVisSeq.Text, true) != 0) ||
        (!string.IsNullOrEmpty(part.VisObjName) && string.Compare(part.VisObjName, cmbFrontObj.Text, true) != 0) ||
        (!string.IsNullOrEmpty(part.VisOverlapObjName) && string.Compare(part.VisOverlapObjName, cmbOverlapObj.Text, true) != 0) ||
        (!string.IsNullOrEmpty(part.VisBackObjName) && string.Compare(part.VisBackObjName, cmbBackObj.Text, true) != 0) ||
        (!string.IsNullOrEmpty(part.VisCalSeqName) && string.Compare(part.VisCalSeqName, cmbCalVisSeq.Text, true) != 0) ||
        (!string.IsNullOrEmpty(part.VisCalObjName) && string.Compare(part.VisCalObjName, cmbCalVisObj.Text, true) != 0))
      {
        // Reached when any non-empty stored name differs, ignoring case, from the text now shown
        // in its combo. Example: the part stores sequence "SeqA", but the reloaded list no longer
        // contains it, so the combo shows the caption and the change is reported. An empty stored
        // name never triggers this.
        DataChanged(this, null);
      }

    } // btnVisionGuide_Click

    /// <summary>
    /// Allows digits plus Ctrl-C, Ctrl-V, Ctrl-X and backspace. Setting KeyChar to (char)0 discards
    /// the key. A Ctrl-V key passes this filter whatever the clipboard holds, because only single
    /// typed characters are checked.
    /// </summary>
    private void txtHopperNumParts_KeyPress(object sender, KeyPressEventArgs e)
    {
      // accept numbers and control keys only
      switch (e.KeyChar)
      {
        case (char)03: // Ctrl-C
        case (char)22: // Ctrl-V
        case (char)24: // Ctrl-X
        case (char)08: //BS
          break;

        default:
          if (!char.IsDigit(e.KeyChar))
            e.KeyChar = (char)0;
          break;

      }
    }

    /// <summary>
    /// Button visibility depends on the tab index. Add and Delete appear only on tab 0, the vision
    /// guide button appears on tabs 1, 3 and 5, and any other index hides all three. Because the
    /// cases are by index, reordering the tabs changes which buttons each tab shows.
    /// </summary>
    private void tabPart_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
    {
      switch (tabPart.ActiveTab.Index)
      {
        case 0:
          btnAdd.Visible = true;
          btnDelete.Visible = true;
          btnVisionGuide.Visible = false;
          break;
        case 1: // Part Setup Tab pressed
          btnAdd.Visible = false;
          btnDelete.Visible = false;
          btnVisionGuide.Visible = true;
          break;
        case 2: // Part Calibration tab
          btnAdd.Visible = false;
          btnDelete.Visible = false;
          btnVisionGuide.Visible = false;
          break;
        case 3: // Feeder Setup tab
          btnAdd.Visible = false;
          btnDelete.Visible = false;
          btnVisionGuide.Visible = true;
          break;
        case 4: // Feeder Cal tab
          btnAdd.Visible = false;
          btnDelete.Visible = false;
          btnVisionGuide.Visible = false;

          break;
        case 5: // Center Cal tab
          btnAdd.Visible = false;
          btnDelete.Visible = false;
          btnVisionGuide.Visible = true;
          break;
        default:
          btnAdd.Visible = false;
          btnDelete.Visible = false;
          btnVisionGuide.Visible = false;
          break;
      }

    } // tabPart_ActiveTabChanged


    /// <summary>
    /// Uses the same digit-and-control-key filter as txtHopperNumParts_KeyPress.
    /// </summary>
    private void txtWaitStop_KeyPress(object sender, KeyPressEventArgs e)
    {
      // accept numbers and control keys only
      switch (e.KeyChar)
      {
        case (char)03: // Ctrl-C
        case (char)22: // Ctrl-V
        case (char)24: // Ctrl-X
        case (char)08: //BS
          break;

        default:
          if (!char.IsDigit(e.KeyChar))
            e.KeyChar = (char)0;
          break;

      }
    }



    /// <summary>
    /// The hand radius label, text box and units label follow the checkbox together, and every
    /// toggle is reported through DataChanged.
    /// </summary>
    private void chkAvoidInterferance_CheckedChanged(object sender, EventArgs e)
    {
      bool enable = chkAvoidInterferance.Checked;

      lblHandRadius.Enabled = enable;
      txtHandRadius.Enabled = enable;
      lblHandRadiusUnits.Enabled = enable;

      DataChanged(this, null);
    }

    /// <summary>
    /// m_feederPicFlipped180 records whether the pick-area image is currently rotated. Index 0
    /// wants it upright and any other index wants it rotated, so the image is turned only when the
    /// flag and the wanted state disagree. Example: moving from index 0 to 2 with the flag false
    /// rotates the image and sets the flag true. Moving from 2 to 1 then leaves the image as it is.
    /// </summary>
    private void cmbFeederOrientation_SelectedIndexChanged(object sender, EventArgs e)
    {
      // check if new orientation needs flipping
      if ((cmbFeederOrientation.SelectedIndex == 0 && m_feederPicFlipped180) ||
        (cmbFeederOrientation.SelectedIndex != 0 && !m_feederPicFlipped180))
      {
        // RotateFlip changes the bitmap in place, and the flag is toggled right after so it stays
        // in step with the image.
        picPickArea.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
        m_feederPicFlipped180 = !m_feederPicFlipped180;
      }

      // Refresh repaints the picture box so a bitmap rotated in place shows on screen.
      picPickArea.Refresh();


      DataChanged(this, null);
    }

    private void cmbPartForCal_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Copy is enabled whenever any source part is selected.
      btnCopyCal.Enabled = cmbPartForCal.SelectedIndex >= 0;
    }

    /// <summary>
    /// Copies the calibration from the part chosen in cmbPartForCal into the current part after a
    /// confirmation prompt. Any answer other than No goes ahead with the copy.
    /// </summary>
    private void btnCopyCal_Click(object sender, EventArgs e)
    {
      // The item's Value is used both as the part number in the prompt and as the index into
      // Parts.
      int partFor = ((SListItem)(cmbPartForCal.SelectedItem)).Value;

      System.Windows.Forms.DialogResult answ = Utils.AskYesNo(string.Format(
        "Do you want to copy the calibration parameters from part {0} to part {1}?", partFor, m_currPartIndex));

      if (answ != DialogResult.No)
      {
        CPartFeedPart partSource = AppMain.PartFeeding.Parts[partFor];
        CPartFeedPart partDest = AppMain.PartFeeding.Parts[m_currPartIndex];

        // CopyCal is called on the destination with the source as its argument. LoadCalProps then
        // reloads the grid, so it shows the copied values.
        partDest.CopyCal(partSource);
        LoadCalProps(m_currPartIndex);

        DataChanged(this, null);
      }

    }

    /// <summary>
    /// Validates one edited cell of the calibration grid. The Value of cmbCalType picks the group
    /// (1 centering, 2 separate, 3 shift, 4 flip, 5 miscellaneous), and the grid row picks the
    /// field. A rejected value sets e.choiceOK to false and returns before DataChanged. An accepted
    /// value is written straight into the current part.
    /// </summary>
    private void pgCalProps_VerifyChoice(object sender, AxPropGrid70._DPropGridEvents_VerifyChoiceEvent e)
    {
      string name;
      int value;
      string units;
      int index;

      CPartFeedPart part = AppMain.PartFeeding.Parts[m_currPartIndex];

      index = ((SListItem)(cmbCalType.SelectedItem)).Value;

      // The row comes from the grid's current Row, not from the event. The row's name and units
      // are passed to CheckValue with each value.
      int choiceRow = pgCalProps.Row;
      name = pgCalProps.get_Name(choiceRow);
      units = pgCalProps.get_ValueUnits(choiceRow);

      // Every calibration row holds a whole number, so other text is rejected here.
      if (!int.TryParse(e.newChoice, out value))
      {
        e.choiceOK = false;
        return;
      }

      // Ranges handed to CheckValue: durations 1 to 32767, amplitudes 0 to 100, frequencies 0 to
      // 350, and speeds and the correction count 0 to 32767. Example: entering "400" on centering
      // row 2 fails the frequency check and leaves CalCenteringShort.Frequency unchanged.
      switch (index)
      {

        // Rows 0 to 2 set the short centering duration, amplitude and frequency, and rows 3 to 5
        // set the same three for long centering.
        case 1: // centering
          switch (choiceRow)
          {
            case 0: // short - duration
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 1, 32767, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalCenteringShort.Duration = value;
              break;
            case 1: // short - amplitude
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 100, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalCenteringShort.Amplitude = value;
              break;
            case 2: // short frequency
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 350, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalCenteringShort.Frequency = value;
              break;
            case 3: // long - duration
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 1, 32767, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalCenteringLong.Duration = value;
              break;
            case 4: // long - amplitude
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 100, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalCenteringLong.Amplitude = value;
              break;
            case 5: // long frequency
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 350, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalCenteringLong.Frequency = value;
              break;
          }
          break;

        // Rows 0 to 5 mirror the centering layout for the pre-separation short and long settings.
        // Rows 6 to 8 set the duration, amplitude and frequency of CalSeparation.
        case 2: // separate
          switch (choiceRow)
          {
            case 0: // short - duration
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 1, 32767, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalPreSeparationShort.Duration = value;
              break;
            case 1: // short - amplitude
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 100, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalPreSeparationShort.Amplitude = value;
              break;
            case 2: // short frequency
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 350, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalPreSeparationShort.Frequency = value;
              break;
            case 3: // long - duration
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 1, 32767, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalPreSeparationLong.Duration = value;
              break;
            case 4: // long - amplitude
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 100, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalPreSeparationLong.Amplitude = value;
              break;
            case 5: // long frequency
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 350, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalPreSeparationLong.Frequency = value;
              break;
            case 6: // separation duration
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 1, 32767, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalSeparation.Duration = value;
              break;
            case 7: // separation amplitude
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 100, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalSeparation.Amplitude = value;
              break;
            case 8: // separate frequency
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 350, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalSeparation.Frequency = value;
              break;
          }
          break;

        // Shift rows have no duration. They are amplitude, frequency and speed for forward in rows
        // 0 to 2, then the same for backward in rows 3 to 5.
        case 3: // shift
          switch (choiceRow)
          {
            case 0: // forward - amplitude
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 100, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalShiftForward.Amplitude = value;
              break;
            case 1: // forward - frequency
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 350, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalShiftForward.Frequency = value;
              break;
            case 2: // forward - speed
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 32767, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalShiftForward.Speed = value;
              break;
            case 3: // backward - amplitude
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 100, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalShiftBackward.Amplitude = value;
              break;
            case 4: // backward - frequency
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 350, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalShiftBackward.Frequency = value;
              break;
            case 5: // backward - speed
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 32767, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalShiftBackward.Speed = value;
              break;
          }
          break;

        // Flip has a single set of settings: duration, amplitude and frequency in rows 0 to 2.
        case 4: // flip
          switch (choiceRow)
          {
            case 0: // duration
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 1, 32767, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalFlip.Duration = value;
              break;
            case 1: // amplitude
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 100, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalFlip.Amplitude = value;
              break;
            case 2: // frequency
              value = int.Parse(e.newChoice);
              if (!CheckValue(name, units, 0, 350, value))
              {
                e.choiceOK = false;
                return;
              }
              part.CalFlip.Frequency = value;
              break;
          }
          break;

        // The miscellaneous group ignores the row, so an edit on any row writes CorrectMaxNum.
        case 5: // miscellaneous
          // Part center correction movements allowed
          value = int.Parse(e.newChoice);
          if (!CheckValue(name, units, 0, 32767, value))
          {
            e.choiceOK = false;
            return;
          }
          part.CorrectMaxNum = value;
          break;
      }

      // Reached after an accepted value, and also when the group or row matches no case. In that
      // case nothing is written, yet the change is still reported.
      DataChanged(this, null);

    } // pgCalProps_VerifyChoice


    /// <summary>
    /// Any key press inside the grid is reported as a change, before any value has been verified.
    /// </summary>
    private void pgCalProps_KeyPressEvent(object sender, AxPropGrid70._DPropGridEvents_KeyPressEvent e)
    {
      DataChanged(sender, null);
    }   

    /// <summary>
    /// Checking system vision enables the sequence, front and overlap controls, with the back
    /// object following FlipRequired. Unchecking changes nothing here, but DataChanged runs on both
    /// transitions.
    /// </summary>
    private void optSystemVision_CheckedChanged(object sender, EventArgs e)
    {
      CPartFeedPart part = AppMain.PartFeeding.Parts[m_currPartIndex];

      if (optSystemVision.Checked)
      {
        lblPartVisSeq.Enabled = true;
        cmbPartVisSeq.Enabled = true;
        lblFrontObj.Enabled = true;
        cmbFrontObj.Enabled = true;
        lblBackObj.Enabled = part.FlipRequired;
        cmbBackObj.Enabled = part.FlipRequired;
        lblFrontOverlapObj.Enabled = true;
        cmbOverlapObj.Enabled = true;
      }

      DataChanged(sender, null);
    }

    /// <summary>
    /// With user-supplied vision, the sequence, front and back controls are enabled only when the
    /// part's FlipRequired is set, and the overlap controls are always disabled.
    /// </summary>
    private void optUserVision_CheckedChanged(object sender, EventArgs e)
    {
      // user suppied vision
      bool flip = AppMain.PartFeeding.Parts[m_currPartIndex].FlipRequired;

      if (optUserVision.Checked)
      {
        lblPartVisSeq.Enabled = flip;
        cmbPartVisSeq.Enabled = flip;
        lblFrontObj.Enabled = flip;
        cmbFrontObj.Enabled = flip;
        lblBackObj.Enabled = flip;
        cmbBackObj.Enabled = flip;
        lblFrontOverlapObj.Enabled = false;
        cmbOverlapObj.Enabled = false;
      }

      DataChanged(sender, null);
    }

    /// <summary>
    /// Besides digits and the control keys, '.' and '-' are accepted. The filter looks at one
    /// character at a time, not at its position or how often it appears.
    /// </summary>
    private void txtPickZ_KeyPress(object sender, KeyPressEventArgs e)
    {
      // accept numbers and control keys only
      switch (e.KeyChar)
      {
        case (char)03: // Ctrl-C
        case (char)22: // Ctrl-V
        case (char)24: // Ctrl-X
        case (char)08: //BS
          break;

        default:
          string c = e.KeyChar.ToString();
          if (!char.IsDigit(e.KeyChar) && c != "." && c != "-")
            e.KeyChar = (char)0;
          break;
      }
    }

    /// <summary>
    /// Switches the backlight on for the feeder that the current part uses.
    /// </summary>
    private void btnBacklightOn_Click(object sender, EventArgs e)
    {
      CPartFeedPart part = AppMain.PartFeeding.Parts[m_currPartIndex];

      AppMain.PartFeeding.TurnBacklightOn(part.FeederNumber, true);
    }

    /// <summary>
    /// Switches the backlight off through the same call with false.
    /// </summary>
    private void btnBacklightOff_Click(object sender, EventArgs e)
    {
      CPartFeedPart part = AppMain.PartFeeding.Parts[m_currPartIndex];

      AppMain.PartFeeding.TurnBacklightOn(part.FeederNumber, false);
    }

    /// <summary>
    /// Limits the name to alphanumeric characters and underscores, using Utils.IsAlphaNumeric. For
    /// Ctrl-V the whole clipboard text is checked, and one bad character cancels the entire paste.
    /// </summary>
    private void txtName_KeyPress(object sender, KeyPressEventArgs e)
    {
      int i;
      string s;

      if (e.KeyChar == (char)22)    // Ctrl-V - paste
      {
        s = Clipboard.GetText();
        // Example: clipboard "Part_01" passes, while "Part 01" contains a space, so the paste key
        // is discarded.
        for (i = 0; i < s.Length; i++)
        {
          char c = s[i];
          string cs = c.ToString();
          if (!Utils.IsAlphaNumeric(c) && cs != "_")
          {
            e.KeyChar = (char)0;
            break;
          }
        }
        return;
      }

      // Backspace is let through before the character test.
      if (e.KeyChar == (char)08) //back space
        return;     // OK, then

      char ch1 = e.KeyChar;
      string s1 = ch1.ToString();
      if (!Utils.IsAlphaNumeric(e.KeyChar) && s1 != "_")
      {
        e.KeyChar = (char)0;
        return;
      }
    }

    /// <summary>
    /// Opens the hopper control form modally for the current part and waits until it closes.
    /// </summary>
    private void btnTestHopper_Click(object sender, EventArgs e)
    {
      CPartFeedPart part = AppMain.PartFeeding.Parts[m_currPartIndex];

      // we need an instance of this form to have an execution place
      frmPartFeedingHopper FeederControlForm = new frmPartFeedingHopper(AppMain, part);

      FeederControlForm.ShowDialog();
    }

    /// <summary>
    /// Keeps the description within 255 as counted by Utils.GetNumOfBytesInString. Copy, cut and
    /// backspace always pass. For other keys, the current text plus the new character, or the whole
    /// clipboard on Ctrl-V, is measured, and going over the limit discards the key.
    /// </summary>
    private void txtDesc_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == (char)03 || e.KeyChar == (char)24 || e.KeyChar == (char)08)
        return;     // OK - Copy, Cut, Backspace

      string s;

      if (e.KeyChar == (char)22)    // Ctrl-V - paste
      {
        s = Clipboard.GetText();
      }
      else
      {
        char c = e.KeyChar;
        s = c.ToString();
      }

      // Example: if the text already counts 255, any typed character or paste makes the total
      // larger, so the key is discarded.
      string sdesc = txtDesc.Text + s;

      if (Utils.GetNumOfBytesInString(sdesc) > 255)
      {
        e.KeyChar = (char)0;
        return;
      }
    }

    /// <summary>
    /// On each scroll step the text box shows the new value, and the same value is sent to the
    /// current part's feeder as backlight brightness.
    /// </summary>
    private void tbarBrightness_Scroll(object sender, EventArgs e)
    {
      CPartFeedPart part = AppMain.PartFeeding.Parts[m_currPartIndex];

      // show this value in the text box
      int value = tbarBrightness.Value;
      txtBacklightBrightness.Text = value.ToString();

      // change brightness
      AppMain.PartFeeding.SetBacklightBrightness(part.FeederNumber, tbarBrightness.Value);
    }

    /// <summary>
    /// When checked, the text box shows HopperSupplyPartNum and can be edited. Otherwise it shows
    /// CorrectMaxNum and is disabled. Both transitions report a change.
    /// </summary>
    private void optSupplyDuringPP_CheckedChanged(object sender, EventArgs e)
    {
      CPartFeedPart part = AppMain.PartFeeding.Parts[m_currPartIndex];

      if (optSupplyDuringPP.Checked == true)
      {
        int value = part.HopperSupplyPartNum;
        txtHopperNumParts.Text = value.ToString();
        txtHopperNumParts.Enabled = true;
      }
      else
      {
        int value = part.CorrectMaxNum;
        txtHopperNumParts.Text = value.ToString();
        txtHopperNumParts.Enabled = false;
      }


      DataChanged(this, null);
    }


  }
}
