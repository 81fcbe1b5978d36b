#region Using Directives

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.Generic;
using DorriLia;
using NGConfigTabContent.Properties;
using ZalvoFen;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;

#endregion

namespace NGConfigTabContent
{
    /// <summary>
    /// ConfigModifyDataCardOrganiser Class - configuration -> modify tab - CardOrganiser UserControl
    /// </summary>
    public partial class ConfigModifyDataCardOrganiser : UserControl
    {
        #region Public Vars
        public delegate void UpdateRuleMemoryAddedDelegate(AdfRuleViewModel currentView);
        public bool isActionEditViewOpened;
        public delegate void ReorderRulesDelegate();
        public event ReorderRulesDelegate OnReorderRules;
        public event EventHandler EnableNewRuleButtons;
        public event EventHandler DisableNewRuleButtons;
        public event EventHandler UpdateRuleMemory;
        public event UpdateRuleMemoryAddedDelegate UpdateRuleMemoryAdded;
        #endregion

        #region Private Vars
        private bool isMouseDown;
        private bool isDragging;
        private Point startPoint;
        private UIElement realDragSource;
        private DraggedAdornerRuleCard adorner;
        private AdornerLayer layer;
        private bool dragHasLeftScope;
        private double _TotalADFMemory = 0;
        #endregion

        #region Constructors
        public ConfigModifyDataCardOrganiser()
        {
            InitializeComponent();


            // The shared clipboard state for context-menu copy and cut is reset, so actions copied
            // earlier are not pasted into this panel.
            ApplicationManager.GetManager().ClipBoard.ContextMenuSelectionIndexes.Clear();
            ApplicationManager.GetManager().ClipBoard.ContextMenuCopiedActions.Clear();
            ApplicationManager.GetManager().ClipBoard.ContextMenuCutPerformed = false;
            ApplicationManager.GetManager().ClipBoard.ContextMenuCopyPerformed = false;
        }



        #endregion

        #region Methods

        #region PopUp Functions

        /// <summary>
        /// Display Open DataFlow Performance DataFlow Message 
        /// </summary>
        /// <param name="showFullMessage">If true then show all messages else only show the first message.</param>
        /// <returns></returns>
        public bool ShowAdfOverviewPopup(bool showFullMessage)
        {
            MessageDialog MyMessageDialog = new MessageDialog();
            MyMessageDialog.SetMessageDialogType(MessageDialogType.OpenAdfOverviewWarning, showFullMessage);
            //We want the messasge dialog to sit on top and inside of the application we are using; therefore we need to set the Window properties.
            MyMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            MyMessageDialog.ShowDialog();
            // Only Cancel counts as a refusal; any other way of closing the dialog returns true.
            if (MyMessageDialog.ActionType == MessageActionType.Cancel)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region Clearing and Building Rule Cards



        /// <summary>
        /// Clears all rule cards
        /// </summary>
        public void ClearAllCards()
        {
            spMDCardArranger.Children.Clear();


        }


        /// <summary>
        /// Creates a new data rule card
        /// </summary>
        /// <param name="NewRuleCardObject">Specifies the AdfRulViewModel object.</param>
        /// <param name="CardNumber">int CardNumber, </param>
        public void CreateNewDataCard(AdfRuleViewModel NewRuleCardObject, int CardNumber)
        {
            spMDCardArranger.Children.Add(BuildRuleCard(NewRuleCardObject, CardNumber));

        }


        /// <summary>
        /// Builds a Data Card Rule
        /// </summary>
        /// <param name="RuleObject">AdfRuleViewModel RuleObject </param>
        /// <param name="CardNumber">int CardNumber </param>
        /// <returns></returns>
        private ConfigAdfDataCard BuildRuleCard(AdfRuleViewModel RuleObject, int CardNumber)
        {
            ConfigAdfDataCard tempCard = new ConfigAdfDataCard();

            tempCard.LoadADFRule(RuleObject, CardNumber, null);
            // The tag holds the view model's hash code; the edit-open handler matches cards by
            // DataContext hash. RemoveRuleCard and UpdateRuleNumber instead compare the hash of
            // the view model's Rule, so callers must pass that Rule hash.
            tempCard.Tag = RuleObject.GetHashCode();
            // Cards read the total memory value as it is when they are built, so SetTotalADFMemory
            // must be called before creating cards for the value to show up on them.
            tempCard.SetTotalADFMemory(_TotalADFMemory);

            // Every card subscribes to its rule's editor events, and this organiser reacts to them
            // by dimming or undimming all the cards.
            tempCard.currentRule.ActionEditViewOpened += new EventHandler(CurrentRule_ActionEditViewOpened);
            tempCard.currentRule.ActionEditViewClosed += new EventHandler(CurrentRule_ActionEditViewClosed);
            tempCard.AdfChangeOccured += new ConfigAdfDataCard.AdfChangeOccucredDelegate(TempCard_AdfChangeOccured);
            tempCard.RevertAdfActionBorderSelection += new EventHandler(TempCard_RevertAdfActionBorderSelection);
            return tempCard;
        }

        /// <summary>
        /// Triggered when an Event happens in side the ADF Card
        /// </summary>
        /// <param name="currentView">Passes the current AdfRuleViewModel</param>
        private void TempCard_AdfChangeOccured(AdfRuleViewModel currentView)
        {
            //Set the mouse cursor to loading while the screen updates
            Mouse.OverrideCursor = Cursors.Wait;

            //Update the Total Estimated ADF Memory
            if(UpdateRuleMemory != null)
                UpdateRuleMemory(this, new EventArgs());

            //Update the Memory Per Rule
            if (UpdateRuleMemoryAdded != null)
                UpdateRuleMemoryAdded(currentView);
            
            //Reset the Mouse cursor
            Mouse.OverrideCursor = null;

        }

        private void CurrentRule_ActionEditViewClosed(object sender, EventArgs e)
        {
                isActionEditViewOpened = false;

                ClearRuleBlackout();

        }

        /// <summary>
        /// Triggered when the the Actions need to go back to default color
        /// </summary>
        /// <param name="sender">Passes the UI object sending the event</param>
        /// <param name="e">Generic event parameter</param>
        private void TempCard_RevertAdfActionBorderSelection(object sender, EventArgs e)
        {
                RevertActionSelectionHighlight();
        }

        /// <summary>
        /// Clears the rule blackout part for all the cards in the card arranger.
        /// </summary>
        public void ClearRuleBlackout()
        {
            foreach (FrameworkElement rule in spMDCardArranger.Children)
            {
                ((rule as ConfigAdfDataCard).rcBlackOutCurrentRule.Visibility) = Visibility.Collapsed;
                ((rule as ConfigAdfDataCard).rcBlackOut.Visibility) = Visibility.Collapsed;
            }

            rcBackgroundBlackout.Visibility = Visibility.Collapsed;

            if (EnableNewRuleButtons != null)
            {
                EnableNewRuleButtons(this, null);
            }
        }

        /// <summary>
        /// Sets the selected highlights for all Adf Actions to Default.
        /// </summary>
        private void RevertActionSelectionHighlight()
        {
            foreach (FrameworkElement rule in spMDCardArranger.Children)
            {
                (rule as ConfigAdfDataCard).RevertSelectedActionsHighlight();
            }
        }

        /// <summary>
        /// Triggered when the action editor gets opened.
        /// </summary>
        /// <param name="sender">Passes the sender UI Object which opened the event</param>
        /// <param name="e">Generic event parameter</param>
        private void CurrentRule_ActionEditViewOpened(object sender, EventArgs e)
        {
            AdfRuleViewModel tempCurrentRule = sender as AdfRuleViewModel;

            isActionEditViewOpened = true;
            SetRuleCardControlsForRuleDrop(false);
            
            int tempCurrentRuleHash = tempCurrentRule.GetHashCode();

            foreach (FrameworkElement adfRuleCard in spMDCardArranger.Children)
            {
                // The card whose DataContext matches the rule being edited gets its action tree
                // rebuilt from that rule's RootView; every other card is covered by rcBlackOut.
                if ((adfRuleCard as ConfigAdfDataCard).DataContext.GetHashCode().Equals(tempCurrentRuleHash))
                {                    
                    (adfRuleCard as ConfigAdfDataCard).trvMenu.Items.Clear();
                    foreach (AdfActionsTreeView tempMenuView in (tempCurrentRule as AdfRuleViewModel).RootView)
                    {
                        (adfRuleCard as ConfigAdfDataCard).trvMenu.Items.Add(tempMenuView);
                    }
                    // The current card's own overlay is shown only when there is more than one
                    // card.
                    if (spMDCardArranger.Children.Count > 1)
                        (adfRuleCard as ConfigAdfDataCard).rcBlackOutCurrentRule.Visibility = Visibility.Visible;
                }
                else
                {
                    (adfRuleCard as ConfigAdfDataCard).rcBlackOut.Visibility = Visibility.Visible;
                }
            }
            // The background overlay and the disabled new-rule buttons are reset together in
            // ClearRuleBlackout when the editor closes.
            rcBackgroundBlackout.Visibility = Visibility.Visible;
            if (DisableNewRuleButtons != null)
                DisableNewRuleButtons(this, null);
        }

        /// <summary>
        /// Remove a rule card identified by it's hashcode
        /// </summary>
        /// <param name="RuleHashCode">RuleHashCode</param>
        public void RemoveRuleCard(int RuleHashCode)
        {
            foreach (UIElement RuleCard in spMDCardArranger.Children)
            {
                if ((((RuleCard as ConfigAdfDataCard).DataContext) as AdfRuleViewModel).Rule.GetHashCode() == RuleHashCode)
                {
                    // Removing from Children while enumerating is safe only because the loop
                    // breaks straight after the removal.
                    spMDCardArranger.Children.Remove(RuleCard);
                    break;
                }
            }
            
            // The panel is never left without a card; removing the last one asks the upper layers
            // to add a new modify data rule.
            if (spMDCardArranger.Children.Count == 0)
            {
                RaiseChangeItemEvent(ConfigurationGenericActions.AddNewModifyDataRule);
            }
        }

        /// <summary>
        /// Notifies the upper layers that the Change Item Selected event has occured
        /// </summary>
        /// <param name="AreaChoice">AreaChoice - 10 -> modify data rule</param>
        private void RaiseChangeItemEvent(ConfigurationGenericActions AreaChoice)
        {
            //create a new event triggering this area.
            NGConfigChangeItemRoutedEventArgs routedEvent = new NGConfigChangeItemRoutedEventArgs();
            routedEvent.ChangeItem = AreaChoice;
            // The event is raised with ConfigSummary's routed event so that ancestors listening
            // for a change item selection receive it.
            routedEvent.RoutedEvent = ConfigSummary.ChangeItemSelectedEvent;
            routedEvent.Source = this;           
            
            //Raise the event up the chain
            this.RaiseEvent(routedEvent);
        }


        /// <summary>
        /// Bring a rule card into view
        /// </summary>
        /// <param name="index">index of the rule in the stack of cards</param>
        public void BringCardToView(int index)
        {
            // Indexes outside the card range are ignored rather than throwing.
            if (index >= 0 && index < spMDCardArranger.Children.Count)
            {
                //Call the bring into view function for a card on a stack panel; 
                (spMDCardArranger.Children[index] as ConfigAdfDataCard).BringIntoView();
            }

        }


        /// <summary>
        /// Update the rule card numbers
        /// </summary>
        /// <param name="RuleHashCode">hash code of the rule object</param>
        /// <param name="RuleNumber">int RuleNumber</param>
        public void UpdateRuleNumber(int RuleHashCode, int RuleNumber)
        {
            foreach (UIElement RuleCard in spMDCardArranger.Children)
            {
                if ((((RuleCard as ConfigAdfDataCard).DataContext) as AdfRuleViewModel).Rule.GetHashCode() == RuleHashCode)
                {
                    if ((((RuleCard as ConfigAdfDataCard).DataContext) as AdfRuleViewModel).Rule.GetHashCode() == RuleHashCode)
                    {
                        (RuleCard as ConfigAdfDataCard).ucConfigModifyDataCardNavigate.UpdateRuleNumber(RuleNumber);
                    }
                }
            }
        }


        /// <summary>
        /// Updates the total adf memory
        /// </summary>
        /// <param name="memory">In memory from the datflow</param>
        public void SetTotalADFMemory(double memory)
        {
            _TotalADFMemory = memory;
        }

        /// <summary>
        /// Looks through the cards and updates the card numbers accordingly.
        /// </summary>
        private void UpdateRuleCardNumbers()
        {
            int RuleNumber = 1;
            foreach (UIElement RuleCard in spMDCardArranger.Children)
            {
                ConfigAdfDataCard LocalRuleCard = RuleCard as ConfigAdfDataCard;
                if (LocalRuleCard != null)
                {
                    LocalRuleCard.ucConfigModifyDataCardNavigate.UpdateRuleNumber(RuleNumber);
                }
                // The counter advances even for a child that is not a card, so the numbers follow
                // the panel positions.
                RuleNumber += 1;
            }
        }
        #endregion


        #region Drag Drop Functions

        /// <summary>
        /// Triggered when the Left mouse Button is down
        /// </summary>
        /// <param name="sender">Passes the sender UI object </param>
        /// <param name="e">mouseEvent args variable</param>
        private void spMDCardArranger_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try  //Added this try block so that all exceptions thrown from here gets picked up and handle correctly
            {
                // No reordering is allowed while a rule's action editor is open; the other cards
                // are dimmed in that state.
                if (isActionEditViewOpened)
                {
                    return;
                }
                // A press inside an action control, a thumb or outer border, a Path, or a text box
                // being typed in returns before isMouseDown is set, so those controls keep their
                // own mouse handling and no drag starts from them.
                if (e.Source != this.spMDCardArranger)
                {
                    //BugTF 10838 Comparing the tag not text so changes somewhat for a differnt language's sake
                    if (e.OriginalSource is TextBlock)
                    {
                        if ((e.OriginalSource as TextBlock).Text.Equals(NGConfigTabContentRes.ViewEditCompact))
                        {
                            return;
                        }
                        else if ((e.OriginalSource as TextBlock).Tag !=null && (e.OriginalSource as TextBlock).Tag.ToString().Equals(NGConfigTabContentRes.AdfActionControlTag))
                        {
                            return;
                        }
                    }
                    else if (e.OriginalSource is Border)
                    {
                        if ((e.OriginalSource as Border).Tag != null && (e.OriginalSource as Border).Tag.ToString().Equals(NGConfigTabContentRes.AdfActionControlTag))
                        {
                            return;
                        }
                        else if ((e.OriginalSource as Border).Name != null && (e.OriginalSource as Border).Name.ToString().Equals("bdThumOuter"))
                        {
                            return;
                        }
                        else if ((e.OriginalSource as Border).Name != null && (e.OriginalSource as Border).Name.ToString().Equals("bdOuter"))
                        {
                            return;
                        }
                    }
                    else if (e.OriginalSource is System.Windows.Shapes.Path)
                    {
                        return;
                    }
                    else if (e.OriginalSource is Button)
                    {
                        if ((e.OriginalSource as Button).Tag != null && (e.OriginalSource as Button).Tag.ToString().Equals(NGConfigTabContentRes.AdfActionControlTag))
                        {
                            return;
                        }
                    }
                    else if (e.OriginalSource is Image)
                    {
                        if ((e.OriginalSource as Image).Tag != null && (e.OriginalSource as Image).Tag.ToString().Equals(NGConfigTabContentRes.AdfActionControlTag))
                        {
                            return;
                        }
                    }
                    else if (e.OriginalSource is Label)
                    {
                        if ((e.OriginalSource as Label).Tag != null && (e.OriginalSource as Label).Tag.ToString().Equals(NGConfigTabContentRes.AdfActionControlTag))
                        {
                            return;
                        }
                    }
                    else if (e.OriginalSource.GetType().FullName == NGConfigTabContentRes.TextBoxViewType)
                    {
                        //BugTF 11425 Don't want to Drag and Drop if someone is in the middle of typing something.
                        return;
                    }
                    // The press position is kept so the move handler can measure the distance
                    // against the drag threshold.
                    isMouseDown = true;
                    startPoint = e.GetPosition(this.spMDCardArranger);
                }
            }
            catch(Exception ex)//This Eats up exceptions that are thrown. Potentially bad. Be caution when using
            {
                this.RemoveAdorner();
            }
        }

        /// <summary>
        /// Triggered when the left mouse button is up
        /// </summary>
        /// <param name="sender">Passes the sender UI object </param>
        /// <param name="e">mouseEvent args variable</param>
        private void spMDCardArranger_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try  //Added this try block so that all exceptions thrown from here gets picked up and handle correctly
            {
                isMouseDown = false;
                this.RemoveAdorner();
            }
            catch (Exception ex)//This Eats up exceptions that are thrown. Potentially bad. Be caution when using
            {
                this.RemoveAdorner();
            }
        }

        /// <summary>
        /// Enables or disables the drop capture control on every rule card
        /// </summary>
        /// <param name="isEnable">Pass a boolean true or not</param>
        private void SetRuleCardControlsForRuleDrop(bool isEnable)
        {
                foreach (UIElement Rule in spMDCardArranger.Children)
                {
                    (Rule as ConfigAdfDataCard).SetRuleCardDropCaptureControl(isEnable);
                }
        }

        /// <summary>
        /// Triggered when the mouse is moved on the Card Arranger to rearrange the cards
        /// </summary>
        /// <param name="sender">Passes the sender UI object </param>
        /// <param name="e">mouseEvent args variable</param>
        private void spMDCardArranger_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try  //Added this try block so that all exceptions thrown from here gets picked up and handle correctly
            {
                if (isMouseDown && !isDragging)
                {
                    Point Pos = e.GetPosition(this.spMDCardArranger);
                    // The drag starts only after the pointer moves past the system minimum drag
                    // distance, so an ordinary click on a card does not start a reorder.
                    if ((Math.Abs(Pos.X - this.startPoint.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                        (Math.Abs(Pos.Y - this.startPoint.Y) > SystemParameters.MinimumVerticalDragDistance))
                    {
                        isDragging = true;

                        // Drop capture on each card is turned on only while a drag is active and
                        // is turned off again in RemoveAdorner.
                        SetRuleCardControlsForRuleDrop(true);


                        realDragSource = e.Source as UIElement;
                        realDragSource.CaptureMouse();

                        // These handlers are attached only for the length of a drag and detached
                        // in RemoveAdorner, so they do not pile up across drags.
                        this.spMDCardArranger.PreviewDragOver += new DragEventHandler(SpMDCardArranger_PreviewDragOver);
                        this.spMDCardArranger.DragLeave += new DragEventHandler(SpMDCardArranger_DragLeave);
                        this.spMDCardArranger.QueryContinueDrag += new QueryContinueDragEventHandler(SpMDCardArranger_QueryContinueDrag);

                        adorner = new DraggedAdornerRuleCard(this.spMDCardArranger, realDragSource, true, 0.8);
                        layer = AdornerLayer.GetAdornerLayer(this.spMDCardArranger);
                        layer.Add(adorner);
                        // DoDragDrop blocks until the drop ends or is cancelled, so the
                        // RemoveAdorner call after it runs once the whole drag is over.
                        DragDrop.DoDragDrop(new UIElement(),
                             new DataObject("UIElement", e.Source, true),
                             DragDropEffects.Move);

                        //Removes the adorner and releases the mouse capture
                        this.RemoveAdorner();
                    }
                }
            }
            catch (Exception ex)//This Eats up exceptions that are thrown. Potentially bad. Be caution when using
            {
                this.RemoveAdorner();
            }
        }

        /// <summary>
        /// Query to continue the drag operation
        /// </summary>
        /// <param name="sender">Passes the sender UI object</param>
        /// <param name="e">querycontinuedragvents</param>
        void SpMDCardArranger_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            try  //Added this try block so that all exceptions thrown from here gets picked up and handle correctly
            {
                // Set once DragLeave finds the pointer outside the panel's content bounds; this
                // cancels the drag rather than completing it elsewhere.
                if (dragHasLeftScope)
                {
                    e.Action = DragAction.Cancel;
                    e.Handled = true;
                }
            }
            catch (Exception ex)//This Eats up exceptions that are thrown. Potentially bad. Be caution when using
            {
                this.RemoveAdorner();
            }
        }

        /// <summary>
        /// Triggered whenever the drags leaves the scope of the canvas
        /// </summary>
        /// <param name="sender">Passes the sender UI object </param>
        /// <param name="e">dragevent args variable</param>
        private void SpMDCardArranger_DragLeave(object sender, DragEventArgs e)
        {
            try  //Added this try block so that all exceptions thrown from here gets picked up and handle correctly
            {
                if (e.OriginalSource == this.spMDCardArranger)
                {
                    Point p = e.GetPosition(this.spMDCardArranger);
                    Rect r = VisualTreeHelper.GetContentBounds(this.spMDCardArranger);
                    // DragLeave also fires when moving between child cards, so the drag counts as
                    // having left only when the point falls outside the panel's content bounds.
                    if (!r.Contains(p))
                    {
                        this.dragHasLeftScope = true;
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)//This Eats up exceptions that are thrown. Potentially bad. Be caution when using
            {
                this.RemoveAdorner();
            }
        }

        /// <summary>
        /// Triggered as part of the preview drag over event.
        /// </summary>
        /// <param name="sender">Passes the sender UI object </param>
        /// <param name="e">dragevent args variable</param>
        private void SpMDCardArranger_PreviewDragOver(object sender, DragEventArgs e)
        {
            try  //Added this try block so that all exceptions thrown from here gets picked up and handle correctly
            {
                //BugTF - 10859 When this event got fired, the variable adorner was sometimes null, this caused major exceptions to be thrown.
                if (adorner == null)
                {
                    return;
                }
                adorner.LeftOffset = e.GetPosition(this.spMDCardArranger).X;
                adorner.TopOffset = e.GetPosition(this.spMDCardArranger).Y;
            }
            catch (Exception ex)//This Eats up exceptions that are thrown. Potentially bad. Be caution when using
            {
                this.RemoveAdorner();
            }
        }

        /// <summary>
        /// Triggered when drag enters at the the design canvas area
        /// </summary>
        /// <param name="sender">Passes the sender UI object </param>
        /// <param name="e">dragevent args variable</param>
        private void spMDCardArranger_DragEnter(object sender, DragEventArgs e)
        {
            try  //Added this try block so that all exceptions thrown from here gets picked up and handle correctly
            {
                if (e.Data.GetDataPresent("UIElement"))
                {
                    e.Effects = DragDropEffects.Move;
                }
            }
            catch (Exception ex)//This Eats up exceptions that are thrown. Potentially bad. Be caution when using
            {
                this.RemoveAdorner();
            }
        }

        /// <summary>
        /// Triggered when a card is dropped on the design canvas area
        /// </summary>
        /// <param name="sender">Passes the sender UI object </param>
        /// <param name="e">dragevent args variable</param>
        private void spMDCardArranger_Drop(object sender, DragEventArgs e)
        {
            try  //Added this try block so that all exceptions thrown from here gets picked up and handle correctly
            {                
                if (e.Data.GetDataPresent("UIElement"))
                {
                    // The target is the card under the pointer (e.Source), not the dragged card;
                    // the dragged card is taken from realDragSource, which was set when the drag
                    // began.
                    UIElement target = e.Source as UIElement;
                    int droptargetIndex = -1;
                    int i = 0;
                    foreach (UIElement ui in this.spMDCardArranger.Children)
                    {
                        if (ui.Equals(target))
                        {
                            droptargetIndex = i;
                            break;
                        }
                        i++;
                    }
                    // A drop on empty panel space, below the last card, matches no child and
                    // leaves the order untouched.
                    if (droptargetIndex != -1)
                    {
                        // Dropping a card onto itself finds its own index, removes it and inserts
                        // it at the same place, so the order does not change but the numbers and
                        // OnReorderRules still fire.
                        this.spMDCardArranger.Children.Remove(realDragSource);
                        this.spMDCardArranger.Children.Insert(droptargetIndex, realDragSource);
                        // Numbers are assigned by position starting at 1, so they must be
                        // recomputed after every insert or removal in the panel.
                        UpdateRuleCardNumbers();

                        //Finally let the lower functions know the card numbers are changed and memory is changed
                        if (OnReorderRules != null)
                            OnReorderRules();

                        
                    }

                    //Removes the adorner and releases the mouse capture
                    this.RemoveAdorner();
                }
            }
            catch (Exception ex)//This Eats up exceptions that are thrown. Potentially bad. Be caution when using
            {
                this.RemoveAdorner();
            }
        }

        /// <summary>
        /// Removes the adorner and releases the mouse control.
        /// </summary>
        private void RemoveAdorner()
        {
            // Everything is gated on adorner, so repeated calls from the mouse-up, drop and catch
            // paths are harmless after the first one. The drag flags are reset only inside this
            // check, so they reset only when an adorner exists.
            if (adorner != null)
            {

                isMouseDown = false;
                isDragging = false;
                SetRuleCardControlsForRuleDrop(false);

                //release the mouse first
                if (realDragSource != null)
                {
                    // Mouse capture is released before the adorner is removed, so the source card
                    // gets input back.
                    realDragSource.ReleaseMouseCapture();
                }
                AdornerLayer.GetAdornerLayer(this.spMDCardArranger).Remove(this.adorner);
                this.adorner = null;

                this.spMDCardArranger.PreviewDragOver -= new DragEventHandler(SpMDCardArranger_PreviewDragOver);
                this.spMDCardArranger.DragLeave -= new DragEventHandler(SpMDCardArranger_DragLeave);
                this.spMDCardArranger.QueryContinueDrag -= new QueryContinueDragEventHandler(SpMDCardArranger_QueryContinueDrag);
            }
        }
        #endregion

        #endregion

    }
}
