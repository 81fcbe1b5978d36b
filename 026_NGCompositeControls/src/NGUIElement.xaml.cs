using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using MeltaLor;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Controls.Primitives;
 
namespace NGCompositeControls
{
    /// <summary>
    /// The NGUIElement() class provides a .XML driven UI 'control' which
    /// can be loaded in real time from an application runtime. The control
    /// relies on the MeltaLor assembly and the NGCompositeControls to 
    /// correctly display a user interface.
    /// </summary>
    public class NGUIElement : UIElement
    {

        public NGUIElement()
        {
        }

        #region Instantiation Methods (private)
        /// <summary>
        /// Creates an instance of the NGCheckBox() control as a UI Element
        /// for display based on the application schema. the control shows
        /// a UI based on the underlying .XML schema detailed as a parameter
        /// type definition within the schema.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private UIElement CreateNGCheckBox(ref Parameter parameter)
        {
            UIElement element;

            NGCheckBoxStandard checkBox = new NGCheckBoxStandard(ref parameter);
            checkBox.prgDefinitionIconClicked += new NGCheckBoxStandard.PRGDefinitionIconClicked(ParameterDescriptionIconClicked);

            try
            {
                // Naming and tagging sit in a try so that a failure, such as a null ID making Trim
                // throw, still returns a usable control under the fallback name "txt". The click
                // handler is attached before this block, so it stays wired even when naming fails.
                checkBox.Name = "chk" + parameter.ID.Trim();
                checkBox.Tag = parameter.ID;

            }
            catch (Exception ex)
            {
                // The fallback name is the same for every control that fails here, so several
                // elements can end up sharing the name "txt".
                checkBox.Name = "txt";
            }

            element = checkBox;

            return element;
        }
        /// <summary>
        /// Creates an instance of the NGCheckBox() control as a UI Element
        /// for display based on the application schema. the control shows
        /// a UI based on the underlying .XML schema detailed as a parameter
        /// type definition within the schema.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private UIElement CreateNGLinkCheckBox(ref Parameter parameter, Scanner scnObj)
        {
            UIElement element;

            NGLinkCheckBox linkBox = new NGLinkCheckBox(ref parameter, scnObj);
            linkBox.prgDefinitionIconClicked += new NGLinkCheckBox.PRGDefinitionIconClicked(ParameterDescriptionIconClicked);

            try
            {
                // This follows the same naming rule as the plain tick box, so a linked tick box
                // and a standard tick box for the same ID both get the "chk" prefix.
                linkBox.Name = "chk" + parameter.ID.Trim();
                linkBox.Tag = parameter.ID;
            }
            catch (Exception ex)
            {
                linkBox.Name = "txt";
            }

            element = linkBox;

            return element;
        }
        private UIElement CreateNGCodeTypeList(ref Parameter parameter)
        {
            UIElement element;

            NGCodeTypeList ctl = new NGCodeTypeList();

            try
            {
                // The code type list is created without the parameter and without a help-icon
                // handler; only its name and tag come from the parameter.
                ctl.Name = "codetypelist" + parameter.ID.Trim();
                ctl.Tag = parameter.ID;
            }
            catch (Exception ex)
            {
                ctl.Name = "txt";
            }

            element = ctl;

            return element;
        }

        /// <summary>
        /// Creates an instance of the NGCheckBoxEx() control as a UI Element
        /// for display based on the application schema. the control shows
        /// a UI based on the underlying .XML schema detailed as a parameter
        /// type definition within the schema.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private UIElement CreateNGCheckBoxEx(ref Parameter parameter)
        {
            UIElement element;

            NGCheckBoxExtended checkBoxEx = new NGCheckBoxExtended(ref parameter);
            // Unlike the tick box, text box and link box builders, this one has no try around the
            // naming, so a null ID makes Trim throw out of the method. The same holds for the
            // combo, radio, range and list builders.
            checkBoxEx.Name = "chkex" + parameter.ID.Trim();
            checkBoxEx.Tag = parameter.ID;
            checkBoxEx.prgDefinitionIconClicked += new NGCheckBoxExtended.PRGDefinitionIconClicked(ParameterDescriptionIconClicked);

            element = checkBoxEx;

            return element;
        }


        /// <summary>
        /// Creates an instance of the NGDisplayHeader() control as a UI Element
        /// for display based on the application schema. the control shows
        /// a UI based on the underlying .XML schema detailed as a parameter
        /// type definition within the schema.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private UIElement CreateNGDisplayHeader(String DisplayValue)
        {
            UIElement element;

            NGDisplayHeader displayHeader = new NGDisplayHeader(DisplayValue);
            // Only spaces are removed for the name, so titles that differ only by spacing give the
            // same name. For example, "Scan Mode" and "ScanMode" both give "headScanMode".
            displayHeader.Name = "head" + DisplayValue.Replace(" ", "");

            element = displayHeader;

            return element;
        }

        /// <summary>
        /// Creates an instance of the NGTextBox() control as a UI Element
        /// for display based on the application schema. the control shows
        /// a UI based on the underlying .XML schema detailed as a parameter
        /// type definition within the schema.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private UIElement CreateNGTextBox(ref Parameter parameter)
        {
            UIElement element;

            NGTextBox textBox = new NGTextBox(ref parameter);
            textBox.prgDefinitionIconClicked += new NGTextBox.PRGDefinitionIconClicked(ParameterDescriptionIconClicked);
            try
            {
                // The Name carries a type prefix plus the trimmed ID, while the Tag keeps the
                // untrimmed ID. Code that looks up a control by its parameter should therefore
                // compare against the Tag rather than strip the prefix from the Name.
                textBox.Name = "txt" + parameter.ID.Trim();
                textBox.Tag = parameter.ID;

            }
            catch (Exception ex)
            {
                textBox.Name = "txt";
            }

            element = textBox;


            return element;
        }

        /// <summary>
        /// Creates an instance of the NGComboBox() control as a UI Element
        /// for display based on the application schema. the control shows
        /// a UI based on the underlying .XML schema detailed as a parameter
        /// type definition within the schema.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private UIElement CreateNGComboBox(ref Parameter parameter)
        {
            UIElement element;

            NGComboBox combo = new NGComboBox(ref parameter);
            combo.Name = "cmb" + parameter.ID.Trim();
            combo.Tag = parameter.ID;
            combo.prgDefinitionIconClicked += new NGComboBox.PRGDefinitionIconClicked(ParameterDescriptionIconClicked);

            element = combo;

            return element;
        }
        /// <summary>
        /// Creates an instance of the NGRadioButtonList() control as a UI Element
        /// for display based on the application schema. the control shows
        /// a UI based on the underlying .XML schema detailed as a parameter
        /// type definition within the schema.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private UIElement CreateNGRadioButtonList(ref Parameter parameter)
        {
            UIElement element;

            NGRadioList radio = new NGRadioList(ref parameter);
            radio.Name = "rad" + parameter.ID.Trim();
            radio.Tag = parameter.ID;
            radio.prgDefinitionIconClicked += new NGRadioList.PRGDefinitionIconClicked(ParameterDescriptionIconClicked);

            element = radio;

            return element;
        }
        /// <summary>
        /// Creates an instance of the NGRangeBox() control as a UI Element
        /// for display based on the application schema. the control shows
        /// a UI based on the underlying .XML schema detailed as a parameter
        /// type definition within the schema.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private UIElement CreateNGRangeBox(ref Parameter parameter)
        {
            UIElement element;

            NGRangeBox combo = new NGRangeBox(ref parameter);
            combo.Name = "spn" + parameter.ID.Trim();
            combo.Tag = parameter.ID;
            combo.prgDefinitionIconClicked += new NGRangeBox.PRGDefinitionIconClicked(ParameterDescriptionIconClicked);

            element = combo;

            return element;

        }

        /// <summary>
        /// Creates an instance of the NGListBox() control as a UI Element
        /// for display based on the application schema. the control shows
        /// a UI based on the underlying .XML schema detailed as a parameter
        /// type definition within the schema.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private UIElement CreateNGListBox(ref Parameter parameter)
        {
            UIElement element;

            NGListBox list = new NGListBox(ref parameter);
            // No help-icon handler is attached here, so help clicks from a list never reach
            // parameterDescriptionsIconClicked.
            list.Name = "lst" + parameter.ID.Trim();
            list.Tag = parameter.ID;

            element = list;

            return element;
        }

        /// <summary>
        /// The scanner argument is accepted but not passed on. The returned control gets no Name,
        /// no Tag and no help-icon handler.
        /// </summary>
        private UIElement CreateNGSDICodeSelectionList(ref Parameter parameter, Scanner scnObj)
        {
            UIElement element;

            NGSDICodeSelectionList glst = new NGSDICodeSelectionList(ref parameter);

            element = glst;

            return element;
        }

        #endregion

        #region Events

        /// <summary>
        /// Single outward event through which every created editor's help-icon click is reported,
        /// carrying the parameter whose help was requested.
        /// </summary>
        public delegate void ParameterDescriptionsIconClicked(MeltaLor.Parameter Obj);
        public event ParameterDescriptionsIconClicked parameterDescriptionsIconClicked;
        private void ParameterDescriptionIconClicked(MeltaLor.Parameter Obj)
        {
            // The check lets controls be built and clicked before any listener has subscribed;
            // clicks with no subscriber are simply dropped.
            if (parameterDescriptionsIconClicked != null)
            {
                parameterDescriptionsIconClicked(Obj);
            }
        }

        #endregion

        /// <summary>
        /// Maps a parameter's UIType to its editor control. The match ignores case because the type
        /// is upper-cased first. Any unknown type falls back to a text box, so a mistyped type
        /// still shows an editor rather than failing. A null UIType throws on ToUpper.
        /// </summary>
        public UIElement CreateConfigControl(Parameter parameter, Scanner scnObj)
        {
            // This placeholder is always replaced, because every branch of the switch, including
            // the default, assigns element.
            UIElement element = new UIElement();

            switch (parameter.UIType.ToUpper())
            {
                case "TEXT":
                    element = CreateNGTextBox(ref parameter);
                    break;
                case "TICK":
                    element = CreateNGCheckBox(ref parameter);
                    break;
                case "TICKEX":
                    element = CreateNGCheckBoxEx(ref parameter);
                    break;
                case "COMBO":
                    element = CreateNGComboBox(ref parameter);
                    break;
                // COMBOEDIT builds the same control as COMBO; nothing here distinguishes an
                // editable list.
                case "COMBOEDIT":
                    element = CreateNGComboBox(ref parameter);
                    break;
                case "RADIOLIST":
                    element = CreateNGRadioButtonList(ref parameter);
                    break;
                case "RANGE":
                    element = CreateNGRangeBox(ref parameter);
                    break;
                case "LIST":
                    element = CreateNGListBox(ref parameter);
                    break;
                case "PS-TICK":
                    element = CreateNGLinkCheckBox(ref parameter, scnObj);
                    break;
                case "SLOWEST-IMAGE-CODE-PARAMETER":
                    element = CreateNGSDICodeSelectionList(ref parameter, scnObj);
                    break;
                case "PS-CODE-SETTINGS":
                    element = CreateNGCodeTypeList(ref parameter);
                    break;
                default:
                    element = CreateNGTextBox(ref parameter);
                    break;
            }

            return element;
        }

        #region Title and paragraph creation
        /// <summary>
        /// Creates the header wiithin the user interface for groups of
        /// parameters.
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public UIElement CreateHeader(String title)
        {
            UIElement element;

            // Group headers use a fixed size of 12 in the heaviest weight; the paragraph below
            // uses default text styling.
            TextBlock tb = new TextBlock()
            {
                FontSize = 12,
                FontWeight = FontWeights.Heavy
                , Text = title
            };


            element = tb;

            return element;
        }
        /// <summary>
        /// Creates a paragraph text description within the user interface.
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public UIElement CreateParagraph(String content)
        {
            UIElement element;

            TextBlock tb = new TextBlock()
            {
                Text = content
            };

            element = tb;

            return element;
        }

        /// <summary>
        /// These overloads add only fixed placeholder text and ignore the item passed in. The
        /// container is passed by ref, but only its Children are changed.
        /// </summary>
        public void CreateHeader(ParameterItem header, ref StackPanel container)
        {
            TextBlock element = new TextBlock();
            element.Text = "<header>";
            container.Children.Add(element);
            // Clearing the local reference has no effect on the added TextBlock, which the
            // container keeps alive.
            element = null;
        }

        public void CreateParagraph(ParameterItem paragraph, ref StackPanel container)
        {
            TextBlock element = new TextBlock();
            element.Text = "<paragraph>";
            container.Children.Add(element);
            element = null;
        }
        #endregion

        #region Group Container

        #region Private Class : GenericSettingsGroup
        /// <summary>
        /// GenericSettingsGroup : GenericSettingsGroup
        /// </summary>
        public class GenericSettingsGroup
        {
            /// <summary>
            /// The title of the group which is displayed within the parameter
            /// tag editor.
            /// </summary>
            public string HeaderValue = string.Empty;
            /// <summary>
            /// The Parameter Group Type that should be used from a display
            /// perspective when displaying the parameter tag edit controls
            /// </summary>
            public string SectionType = string.Empty;
            /// <summary>
            /// A list of UI Elements which are associated with the group 
            /// instance.
            /// </summary>
            public List<UIElement> Items = new List<UIElement>();
            /// <summary>
            /// Instance of NGUIElement.GenericSettingsOptionalGroup() 
            /// </summary>
       public GenericSettingsOptionalGroup OptionalStack;
            /// <summary>
            /// Instance of NGUIElement.GenericSettingsHiddenGroup()
            /// </summary>
            public GenericSettingsHiddenGroup HiddenStack;

            /// <summary>
            /// GenericSettingsGroup
            /// </summary>
            /// <param name="HeaderValue"></param>
            /// <param name="SectionType"></param>
            /// <param name="Items"></param>
            /// <param name="OptionsGroup"></param>
            /// <param name="HiddenGroup"></param>
            public GenericSettingsGroup(string HeaderValue,
                string SectionType,
                List<UIElement> Items,
                GenericSettingsOptionalGroup OptionsGroup,
                GenericSettingsHiddenGroup HiddenGroup)
            {
                // The parameters share the field names, so this. is needed to assign the fields
                // instead of the parameters themselves.
                this.HeaderValue = HeaderValue;
                this.SectionType = SectionType;
                this.Items = Items;

                this.OptionalStack = OptionsGroup;
                this.HiddenStack = HiddenGroup;
            }

        }
        #endregion

        #region Private Class : GenericSettingsOptionalGroup
        /// <summary>
        /// GenericSettingsOptionalGroup : GenericSettingsOptionalGroup
        /// </summary>
        public class GenericSettingsOptionalGroup
        {
            /// <summary>
            /// The Header Text value for this instance
            /// </summary>
            public string HeaderValue = string.Empty;
            /// <summary>
            /// The section type to be used for the optional parameters group 
            /// for display.
            /// </summary>
            public string SectionType= string.Empty;
            /// <summary>
            /// The list of items which belong to the optional group.
            /// </summary>
            public List<UIElement> Items = new List<UIElement>();
            /// <summary>
            /// GenericSettingsOptionalGroup
            /// </summary>
            /// <param name="HeaderValue"></param>
            /// <param name="SectionType"></param>
            /// <param name="Items"></param>
            public GenericSettingsOptionalGroup(string HeaderValue,
                string SectionType,
                List<UIElement> Items)
            {
                this.HeaderValue = HeaderValue;
                this.SectionType = SectionType;
                this.Items = Items;
            }

        }
        #endregion

        #region Private Class : GenericSettingsHiddenGroup
        /// <summary>
        /// GenericSettingsGenericSettingsHiddenGroup
        /// </summary>
        public class GenericSettingsHiddenGroup
        {
            /// <summary>
            /// The heading which is displayed during the optional parameters section.
            /// </summary>
            public string HeaderValue = string.Empty;
            /// <summary>
            /// The type of implementation, relating to the actual display of the
            /// control and content.
            /// </summary>
            public string SectionType = string.Empty;
            /// <summary>
            /// The list of items which belong to the hidden group.
            /// </summary>
            public List<UIElement> Items = new List<UIElement>();
            /// <summary>
            /// GenericSettingsHiddenGroup():
            /// The generic settings
            /// </summary>
            /// <param name="HeaderValue"></param>
            /// <param name="SectionType"></param>
            /// <param name="Items"></param>
            public GenericSettingsHiddenGroup(string HeaderValue,
                string SectionType,
                List<UIElement> Items)
            {
                this.HeaderValue = HeaderValue;
                this.SectionType = SectionType;
                this.Items = Items;
            }

        }
        #endregion

        /// <summary>
        /// Adds a container for groups of parameters
        /// </summary>
        /// <param name="group"></param>
        /// <param name="controls"></param>
        /// <returns></returns>
        public UIElement CreateGroupContainer(
            ParameterGroup group,
            StackPanel controls)
        {
            UIElement element = new UIElement();

            switch (group.UIType.ToUpper())
            {
                #region UI-DEFAULT

                case "DEFAULT":
                StackPanel defStack = new StackPanel();

                //Suppress the Display Header if the argument args is set
                //to false, default is Show which takes place of nothing
                //is supplied in the tag system.
                if( group.StyleDict["show-title"].Trim() != "false" )
                {
                    defStack.Children.Add(CreateHeader(group.Title));
                }
                //Suppress the Display Paragraph if the "show-desc" args
                //is set to false, if set to true or not supplied, the
                //paragraph will automatically be displayed.
                if( group.StyleDict["show-desc"].Trim() != "false" )
                {
                    defStack.Children.Add(CreateParagraph(group.Description));
                }
                //Add the Parameter Area Controls
                defStack.Children.Add(controls);
                element = defStack;
                break;
                #endregion

                #region UI-EXPANDER-OPEN
                case "EXPANDER-OPEN":
                Expander exp = new Expander() 
                { 
                    Header = group.Title, IsExpanded = true
                };
                // The 25-unit left indent is applied to the caller's panel itself, so the change
                // remains if the same panel is reused elsewhere.
                controls.Margin = new Thickness(25, 0, 0, 0);
                exp.Content = controls;
                element = exp;
                break;
                #endregion

                #region UI-EXPANDER-CLOSE
                case "EXPANDER-CLOSE":
                Expander expc = new Expander() 
                { 
                    Header = group.Title, IsExpanded = false
                };
                controls.Margin = new Thickness(25, 0, 0, 0);
                expc.Content = controls;
                element = expc;
                break;
                #endregion

                #region UI-HIDDEN
                // HIDDEN still shows the title, description and editors. Disabling the stack greys
                // out and blocks input to every child editor, because IsEnabled passes down to
                // children.
                case "HIDDEN":
                StackPanel stack = new StackPanel();

                //Suppress the Display Header if the argument args is set
                //to false, default is Show which takes place of nothing
                //is supplied in the tag system.
                if( group.StyleDict["show-title"].Trim() != "false" )
                {
                    stack.Children.Add(CreateHeader(group.Title));
                }
                //Suppress the Display Paragraph if the "show-desc" args
                //is set to false, if set to true or not supplied, the
                //paragraph will automatically be displayed.
                if (group.StyleDict["show-desc"].Trim() != "false")
                {
                    stack.Children.Add(CreateParagraph(group.Description));
                }
                //Hide the parameter edit controls
                stack.IsEnabled = false;
                //Add the Parameter Area Controls
                stack.Children.Add(controls);
                element = stack;
                break;
                #endregion

                #region UI-GROUPBOX
                // GROUPBOX ignores "show-desc", so no paragraph is shown, and its header is a
                // TextBlock element rather than a plain string.
                case "GROUPBOX":
                GroupBox gb = new GroupBox();

                //Suppress the Display Header if the argument args is set
                //to false, default is Show which takes place of nothing
                //is supplied in the tag system.
                if (group.StyleDict["show-title"].Trim() != "false")
                {
                    gb.Header = CreateHeader(group.Title);
                }
                //Add the Parameter Area Controls
                gb.Content = controls;

                element = gb;
                break;
                #endregion

                #region UI-VISUALCOMBO
                // The visual selector does not use the panel it is given. An empty or
                // whitespace-only title collapses the whole control. A null title throws on Trim.
                case "VISUAL-COMBO":
                NGVisualComboBox vcb = new NGVisualComboBox();
                //Hide the whole control when no title is supplied.
                if (group.Title.Trim().Length > 0)
                {
                    vcb.tbkElementLabel.Text = group.Title;
                }
                else
                {
                    vcb.Visibility = Visibility.Collapsed;
                }
                // The default caption is set from the raw title, even when the control has been
                // collapsed.
                vcb.SetDeafultCaption(group.Title);
                element = vcb;
                break;
                #endregion

                // MASTER-DETAIL also does not use the given panel. It is stretched so that it
                // fills the height its parent gives it.
                case "MASTER-DETAIL":
                NGMasterDetail wc = new NGMasterDetail();
                wc.VerticalAlignment = VerticalAlignment.Stretch;
                element = wc;
                break;



                #region UI-DEFAULT
                // The default branch repeats the DEFAULT case, so unknown group types still render
                // as a titled stack.
                default:
                    StackPanel defStackX = new StackPanel();

                    //Suppress the Display Header if the argument args is set
                    //to false, default is Show which takes place of nothing
                    //is supplied in the tag system.
                    if (group.StyleDict["show-title"].Trim() != "false")
                    {
                        defStackX.Children.Add(CreateHeader(group.Title));
                    }
                    //Suppress the Display Paragraph if the "show-desc" args
                    //is set to false, if set to true or not supplied, the
                    //paragraph will automatically be displayed.
                    if (group.StyleDict["show-desc"].Trim() != "false")
                    {
                        defStackX.Children.Add(CreateParagraph(group.Description));
                    }
                    //Add the Parameter Area Controls
                    defStackX.Children.Add(controls);
                    element = defStackX;
                break;
                #endregion
            }

            return element;
        }
        #endregion
    }
}
