using System;
using MeltaLor;

namespace EvraLin
{
    public partial class BarcodeReport : Report
    {
        /// <summary>
        /// Appends the current parameter (currentParamInfo) to the barcode being built and to its
        /// caption. It must run after CheckNextParam has loaded the next parameter. It relies on
        /// the caller resetting firstParam, firstSynapseParam, firstADFParam and the partial
        /// strings before the first parameter of each barcode. A set hasMoreParams tells the caller
        /// to close the barcode after this parameter.
        /// </summary>
        private void Load1DConcatParamInfo()
        {
            textParam = false;
            groupTitle = false;
            groupSubTitle = false;
            // The custom-default code is cleared for every parameter, so it only survives when the
            // last parameter added is the one that sets it.
            CustomDefaultBarcodeString = "";

            if (currentParamInfo.ParameterGroup == ParamGroup.Symbologies)
            {
                // Preferred-symbol title rows add nothing to the caption, and they also skip N6
                // encoding further down.
                if (currentParamInfo.ParamSubGroup != PREFERRED_SYMBOL_TITLE)
                {
                    // V6 - 07Feb2011 added for updated Symbology sub-groupping
                    if (currentParamInfo.ItemDataType == GlobalEnumerations.NGParaDataType.ComboBox)
                    {
                        // Combo-box items put the description first, so the caption reads as the
                        // selected choice of the item.
                        paramBarcodeDesc = currentParamInfo.Description + "  " + currentParamInfo.ItemName;
                    }
                    else
                    {
                        paramBarcodeDesc = currentParamInfo.ItemName + "  " + currentParamInfo.Description;
                    }
                    paramGroupDesc = currentParamInfo.ParamCategory;
                    // Every caption piece starts with ",". The leading comma on the first piece is
                    // stripped later, before display.
                    barcodeDesc = barcodeDesc + "," + paramBarcodeDesc;
                }
            }
            else if (currentParamInfo.ParameterGroup == ParamGroup.NameNotes ||
                currentParamInfo.ParameterGroup == ParamGroup.FirmwareList ||
                currentParamInfo.ParameterGroup == ParamGroup.SupportedScannerModels ||
                currentParamInfo.ParameterGroup == ParamGroup.ScanToneDetails)
            {
                paramBarcodeDesc = currentParamInfo.paramValue;
                paramGroupDesc = currentParamInfo.ParamCategory;
                paramCatDesc = "";
                textParam = true;
                // Text-only groups (names, firmware, models, tones) end barcode generation. The
                // caller sees barcodeGenComplete and stops paging.
                barcodeGenComplete = true;
            }
            else if (currentParamInfo.ParameterGroup == ParamGroup.AdvancedDataFormatting && currentParamInfo.ParameterSubCategory == ParamSubCategory.Synapse50)
            {
                if (currentParamInfo.ItemCode == "235")
                    paramBarcodeDesc = currentParamInfo.ItemName + " " + currentParamInfo.Description;
                else
                    paramBarcodeDesc = currentParamInfo.ItemName;

                paramGroupDesc = currentParamInfo.ParamCategory;
                barcodeDesc = barcodeDesc + "," + paramBarcodeDesc;
            }
            else if (currentParamInfo.ParameterGroup == ParamGroup.CommunicationSettings)
            {
                paramBarcodeDesc = currentParamInfo.ItemName + "  " + currentParamInfo.Description;
                paramGroupDesc = currentParamInfo.ParamCategory;
                paramCatDesc = currentParamInfo.ParamCategory;
                barcodeDesc = barcodeDesc + "," + paramBarcodeDesc;
            }
            else
            {
                // V6 - 07Feb2011 added for updated Symbology sub-groupping
                if (currentParamInfo.ItemDataType == GlobalEnumerations.NGParaDataType.ComboBox)
                {
                    paramBarcodeDesc = currentParamInfo.Description + " " + currentParamInfo.ItemName;
                }
                else
                {
                    paramBarcodeDesc = currentParamInfo.ItemName + " " + currentParamInfo.Description;
                }
                paramGroupDesc = currentParamInfo.ParamCategory;
                barcodeDesc = barcodeDesc + "," + paramBarcodeDesc;
            }
            
            // Change Config Barcode to Default Barcode
            if (currentParamInfo.paramCode == 1000001.ToString() || currentParamInfo.paramCode == 1000004.ToString())
            {
                // Default-config codes pick the default barcode by scanner type. When factory
                // reset was requested, N591 is forced regardless of type.
                DefaultBarcodeString = (scannerObj != null && scannerObj.IsRSM2) ? "N592" : "N591";
                if (DefaultType == GlobalEnumerations.BarcodeProgrammingDefaultTypes.ResetFactoryDefaults)
                    DefaultBarcodeString = "N591";
            }
            else if (currentParamInfo.paramCode == 1000005.ToString())
            {
                CustomDefaultBarcodeString = "N593";
                // The custom default code must stand alone, so the barcode closes after it.
                hasMoreParams = true;
            }
            else
            {
                if ((currentParamInfo.ParameterGroup == ParamGroup.Symbologies ||
                    currentParamInfo.ParameterGroup == ParamGroup.OtherSettings ||
                    currentParamInfo.ParameterGroup == ParamGroup.General ||
                    currentParamInfo.ParameterGroup == ParamGroup.ImageSettings) &&
                    currentParamInfo.ParamSubGroup != PREFERRED_SYMBOL_TITLE)
                {
                    if (firstParam)
                    {
                        // The first parameter in a barcode starts a new N6 rule string. Later ones
                        // pass the running N6BarcodeString so their codes are appended to it.
                        N6BarcodeString = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(currentParamInfo.paramCode), ParamBarcodes.toHexStr(currentParamInfo.paramValue), currentParamInfo.paramValue, currentParamInfo.ItemDataType, true, "", false);
                        firstParam = false;
                    }
                    else
                    {
                        N6BarcodeString = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(currentParamInfo.paramCode), ParamBarcodes.toHexStr(currentParamInfo.paramValue), currentParamInfo.paramValue, currentParamInfo.ItemDataType, false, N6BarcodeString, false);
                    }
                }
                else if (currentParamInfo.ParameterGroup == ParamGroup.CommunicationSettings)
                {
                    string section = ParamBarcodes.GetParamDataSection(currentParamInfo.ParamEncoding);

                    // Sections beginning with "N0", "1" or "2" are encoded as N6 parameters. All
                    // other communication sections go into the separate N5 communication-settings
                    // string.
                    if (section.StartsWith("N0") || section.StartsWith("1") || section.StartsWith("2"))
                    {
                        if (firstParam)
                        {
                            N6BarcodeString = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(currentParamInfo.paramCode), ParamBarcodes.toHexStr(currentParamInfo.paramValue), currentParamInfo.paramValue, currentParamInfo.ItemDataType, true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            N6BarcodeString = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(currentParamInfo.paramCode), ParamBarcodes.toHexStr(currentParamInfo.paramValue), currentParamInfo.paramValue, currentParamInfo.ItemDataType, false, N6BarcodeString, false);
                        }
                    }
                    else
                    {
                        if (firstSynapseParam)
                        {
                            N5CommSetBarcodeString = ParamBarcodes.GenericN5Rule(section, true, "", false);
                            firstSynapseParam = false;
                        }
                        else
                        {
                            N5CommSetBarcodeString = ParamBarcodes.GenericN5Rule(section, false, N5CommSetBarcodeString, false);
                        }
                    }

                    // Generate Host Number String - for host codes and host number one param.
                    if ((currentParamInfo.paramCode == "45051" || currentParamInfo.paramCode == "45083") && (cableConnMIAHostEncoding != "" && spHostNum != null))
                    {
                        if (firstParam)
                        {
                            N6BarcodeString = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(spHostNum.ID), ParamBarcodes.toHexStr(spHostNum.CurrentValue.Value), ParamBarcodes.toHexStr(spHostNum.CurrentValue.Value), (GlobalEnumerations.NGParaDataType)Enum.Parse(typeof(GlobalEnumerations.NGParaDataType), spHostNum.ValueType, true), true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            N6BarcodeString = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(spHostNum.ID), ParamBarcodes.toHexStr(spHostNum.CurrentValue.Value), ParamBarcodes.toHexStr(spHostNum.CurrentValue.Value), (GlobalEnumerations.NGParaDataType)Enum.Parse(typeof(GlobalEnumerations.NGParaDataType), spHostNum.ValueType, true), false, N6BarcodeString, false);
                        }
                    }
                }
                else if (currentParamInfo.ParameterGroup == ParamGroup.AdvancedDataFormatting && currentParamInfo.ParameterSubCategory == ParamSubCategory.Synapse50)
                {
                    string section = ParamBarcodes.GetParamDataSection(currentParamInfo.ParamEncoding);
                    //V3.91
                    if (section.StartsWith("6A6237") || section.StartsWith("6A6239") | section.StartsWith("6A4236"))
                        section = section.Substring(0, section.Length - 2);

                    bool hostMode = false;

                    // V3.91
                    if (section.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}50C0107")))
                    {
                        // The prefix, suffix and data-format sections are routed to their own
                        // generators, which fold into N6BarcodeString and update firstParam
                        // through ref.
                        N6BarcodeString = GeneratePrefix(N6BarcodeString, ref firstParam, true, ref hostMode);
                    }
                    else if (section.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}50C0006")))
                    {
                        N6BarcodeString = GenerateSuffix1(N6BarcodeString, ref firstParam, true, ref hostMode);
                    }
                    else if (section.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}50C0208")))
                    {
                        N6BarcodeString = GenerateSuffix2(N6BarcodeString, ref firstParam, true, ref hostMode);
                    }
                    else if (section.StartsWith(ParamBarcodes.GetParamDataSection("20C1")))
                    {
                        N6BarcodeString = GenerateADFDataFormatParam(N6BarcodeString, ref firstParam, true);
                    }
                    else if (section.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}A")))
                    {
                      
                    }
                    else if (section == "00")
                    {
                        // Section "00" disables the rule sets and "80" erases all ADF rules. Each
                        // closes the barcode so the command is not mixed with further rules.
                        DisableRuleSetsBarcodeString = "N500";
                        hasMoreParams = true;
                    }
                    else if (section == "80")
                    {
                        EraseAllADFRulesBarcodeString = "N580";
                        hasMoreParams = true;
                    }
                    else
                    {
                        if (firstADFParam)
                        {
                            // All remaining ADF sections build up the N5 ADF rule string, with its
                            // own first-entry flag kept apart from the N6 chain.
                            N5ADFBarcodeString = ParamBarcodes.GenericN5ADFRule(section, true, "", false);
                            firstADFParam = false;
                        }
                        else
                        {
                            N5ADFBarcodeString = ParamBarcodes.GenericN5ADFRule(section, false, N5ADFBarcodeString, false);
                        }
                    }
                }
                else if (currentParamInfo.ParameterGroup == ParamGroup.NameNotes ||
                         currentParamInfo.ParameterGroup == ParamGroup.SupportedScannerModels ||
                         currentParamInfo.ParameterGroup == ParamGroup.FirmwareList ||
                         currentParamInfo.ParameterGroup == ParamGroup.ScanToneDetails)
                {
                    // Setting textParams makes the caller's while loop and the page loop stop, and
                    // the page is finished with no barcode for this parameter.
                    textParams = true;
                    Gen2DComplete = true;
                    barcodeGenComplete = true;
                }
                else
                {
                    // V5 - 06Dec2010 - Changed to allow for updated Symbology sub-groupping
                    if (currentParamInfo.ItemCode.StartsWith("45") && currentParamInfo.ItemCode.Length == 5)
                    {
                        string section = ParamBarcodes.GetParamDataSection(currentParamInfo.ParamEncoding);

                        if (section.StartsWith("N0") || section.StartsWith("1") || section.StartsWith("2"))
                        {
                            if (firstParam)
                            {
                                N6BarcodeString = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(currentParamInfo.paramCode), ParamBarcodes.toHexStr(currentParamInfo.paramValue), currentParamInfo.paramValue, currentParamInfo.ItemDataType, true, "", false);
                                firstParam = false;
                            }
                            else
                            {
                                N6BarcodeString = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(currentParamInfo.paramCode), ParamBarcodes.toHexStr(currentParamInfo.paramValue), currentParamInfo.paramValue, currentParamInfo.ItemDataType, false, N6BarcodeString, false);
                            }
                        }
                        else
                        {
                            if (firstSynapseParam)
                            {
                                N5CommSetBarcodeString = ParamBarcodes.GenericN5Rule(section, true, "", false);
                                firstSynapseParam = false;
                            }
                            else
                            {
                                N5CommSetBarcodeString = ParamBarcodes.GenericN5Rule(section, false, N5CommSetBarcodeString, false);
                            }
                        }
                    }
                    else
                    {
                        if (firstParam)
                        {
                            N6BarcodeString = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(currentParamInfo.paramCode), ParamBarcodes.toHexStr(currentParamInfo.paramValue), currentParamInfo.paramValue, currentParamInfo.ItemDataType, true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            N6BarcodeString = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(currentParamInfo.paramCode), ParamBarcodes.toHexStr(currentParamInfo.paramValue), currentParamInfo.paramValue, currentParamInfo.ItemDataType, false, N6BarcodeString, false);
                        }
                    }

                    if (currentParamInfo.paramCode == "236")
                    {
                        // Parameter 236 always ends the current barcode after being added.
                        hasMoreParams = true;
                    }
                }
            }

            // Counters and the assembled string are only updated for barcode parameters. Text
            // parameters leave the previous values untouched.
            if (textParams == false)
            {
                barcodeNum++;
                count++;

                // Default Symbologies String
                if (DefaultBarcodeString == "")
                    paramBarcodeStr = N5ADFBarcodeString + N5CommSetBarcodeString + DisableRuleSetsBarcodeString + EraseAllADFRulesBarcodeString + N6BarcodeString + CustomDefaultBarcodeString;
                else
                    paramBarcodeStr = DefaultBarcodeString + N5CommSetBarcodeString + DisableRuleSetsBarcodeString + EraseAllADFRulesBarcodeString + N6BarcodeString + N5ADFBarcodeString + CustomDefaultBarcodeString;

                // Check for Code 128 Concat Length limit - Must be 254 or less. *** With leading ^C.
                // Limit is actually 254, but testing showed that Scanner stopped decode check sucessful and flagged the error about 252
                // Also, some N4 Parameters generate much longer barcodes, which also causes the Scanner to flag a decode failure
                if (paramBarcodeStr.Length > max1DConcatChars && numberBarcodeParam == false)
                {
                    // The string that crosses max1DConcatChars is kept whole; setting
                    // hasMoreParams only closes this barcode so the next parameter starts a fresh
                    // one.
                    hasMoreParams = true;
                }
                // Special Case for Flexible Mixed Mode Toggle is 4 characters and requires a following N410 number. (100-999m/sec) which requires special decoding and only 3 digits.
                if (!string.IsNullOrEmpty(currentParamInfo.ItemCode))
                {
                    // These two items always close the current barcode right after being added, so
                    // whatever value entry follows them is encoded in a barcode of its own.
                    if (string.Equals(currentParamInfo.ItemCode, "45050") || string.Equals(currentParamInfo.ItemCode, "45138"))
                    {
                        hasMoreParams = true;
                    }
                }
                // Strip off beginning "," from Barcode String for Display
                if (barcodeDesc.StartsWith(",") && barcodeDesc.Length > 1)
                {
                    barcodeDesc = barcodeDesc.Substring(1);
                }
            }

            // Only one pass for Defaults Barcode.  Do NOT repeat Defaults Barcode
            bDefaultsBarcode = false;

            return;
        }

        public bool Create1DConcatFixedReportPage(ref System.Windows.Media.DrawingVisual vis, ref System.Windows.Documents.FixedPage ReportPage)
        {
            // One pixel is added on top of the bar, top margin and bottom margin, so spacing
            // between rows never falls below the full image height.
            BarcodeImgHeight = barcodeGenerator.BarcodeHeight + barcodeGenerator.TopMargin + barcodeGenerator.BottomMargin + 1;

            yPos1 = yPos1 - 10;

            // Each pass of this loop lays out one barcode; it stops when the parameter count runs
            // past barcodeCnt, the page holds barcodesPerPage rows, or a text-only group ended
            // generation.
            for (int currRow = 1; count <= barcodeCnt && currRow <= barcodesPerPage && barcodeGenComplete == false; ++currRow)
            {
                    System.Windows.Media.Imaging.BitmapSource barcodeImage = null;

                    // All per-barcode state is reset here. Leftover first-entry flags or partial
                    // strings would otherwise chain the new barcode onto the previous one.
                    hasMoreParams = false;

                    firstParam = true;
                    firstSynapseParam = true;
                    firstADFParam = true;
                    barcodeDesc = "";
                    textParam = false;
                    textParams = false;

                            // Descriptions now concatenated into a single truncated caption - so that it generates a block caption line with word wrap.
                            
                            // Desc and barcode string clear
                            paramBarcodeStr = "";
                            N5CommSetBarcodeString = "";
                            N5ADFBarcodeString = "";
                            N6BarcodeString = "";
                            DefaultBarcodeString = "";
                            EraseAllADFRulesBarcodeString = "";
                            DisableRuleSetsBarcodeString = "";

                            // Parameters are folded into one barcode string until a rule in
                            // Load1DConcatParamInfo sets hasMoreParams (length limit, default or
                            // reset codes, special items) or a text parameter is reached. The
                            // parameter that trips the limit is already appended, so the limit is
                            // a soft threshold rather than a hard cap.
                            while (count <= barcodeCnt && !hasMoreParams && !textParams)
                            {
                                CheckNextParam();
                                Load1DConcatParamInfo();
                                if (barcodeGenComplete == true || textParams == true)
                                {
                                    // A text group ends the whole report on this page. Nothing
                                    // more is drawn and no further pages are asked for.
                                    yPos1 = yPos1 + 5;
                                    DataElementHeight = yPos1;
                                    barcodeGenComplete = true;
                                    MorePages = false;
                                    return MorePages;
                                }
                            }
                        
                    // Oval Column Rendering new layout - Vary left and right column
                    // Note: Diagonal Layout is NOT offically supported.

                    if (diagonalLayout == true || PageOrientation == PAGE_LANDSCAPE) // Landscape
                    {
                        // In landscape, odd rows go to the right column (1) and even rows to the
                        // left column (0). For example, currRow 1 gives col 1 and currRow 2 gives
                        // col 0.
                        col = (1 - (currRow % 2));  // Column pattern will go 1,0,1,0,... Right/Left/Right/Left....
                    }
                    else
                    {   // Normal 1 column layout
                        col = 0;
                    }

                    // A heading is printed when the group changes. Inside OtherSettings, a new
                    // category also counts as a change, so each category gets its own heading.
                    if ((currentParamInfo.ParameterGroup != CurParamGroup) || (currentParamInfo.ParameterGroup == ParamGroup.OtherSettings && currentParamInfo.ParamCategory != CurParamCategory))
                    {
                        CurParamGroup = currentParamInfo.ParameterGroup;
                        if (currentParamInfo.ParameterGroup == ParamGroup.OtherSettings)
                        {
                            CurParamCategory = currentParamInfo.ParamCategory;
                            paramGroupDesc = currentParamInfo.ParamCategory;
                        }

                        // Print GroupTitle Heading
                        groupTitle = true;
                        // Special Test No Symbologies
                        if (CurParamGroup != ParamGroup.NoConfig && CurParamGroup != ParamGroup.Start 
                           && CurParamGroup != ParamGroup.End)
                        {
                            // The heading sits 30 units left of the column so barcodes and
                            // captions appear indented beneath it.
                            ReportText.DrawReportPageText(paramGroupDesc, 
								LeftMargin + PageColumn[col] - 30, 
								yPos1, 
								14, 
								System.Windows.FontWeights.Bold, 
								ref ReportPage);
                            yPos1 = yPos1+18;
                        }
                    }
                    else
                    {
                        yPos1 = yPos1 + 5;
                    }

                    if (currentParamInfo.ParameterGroup == ParamGroup.CommunicationSettings && currentParamInfo.ParamSubGroup != CurParamSubGroup)
                    {
                        CurParamSubGroup = currentParamInfo.ParamSubGroup;

                        // Print SubGroup Heading
                        groupSubTitle = true;
                        // An empty sub-group name still updates CurParamSubGroup, but it draws no
                        // heading and adds no vertical space.
                        if (CurParamSubGroup != "")
                        {
                            ReportText.DrawReportPageText(CurParamSubGroup, 
								LeftMargin + PageColumn[col] - 30 + 10, 
								yPos1, 
								12, 
								System.Windows.FontWeights.Bold, 
								ref ReportPage);
                            yPos1 = yPos1 + 13;
                        }
                    }
                    else
                    {
                        yPos1 = yPos1 + 5;
                    }

                    // Moved Barcode Count String so it is aligned with the top of the barcode
                    dispCountLocY = yPos1;
                    
                    dispCountLocX = LeftMargin + PageColumn[col] - 30 + 10;

                    // No direct Captions for Backwards Compatible Reports - Put Captions above the barcodes so that Operator can scan them for error checking.
                    if (includeCaptions)
                    {
                        ReportText.DrawReportPageTextBlock(barcodeDesc, 
							LeftMargin + PageColumn[col] + titleIndent + captionIndent, 
							yPos1, 
							10, 
							ref ReportPage, 
							maxCaptionWidth);
                        // Caption height is estimated at about 60 characters per line with 15
                        // units per line. Integer division rounds down before the +1, so 130
                        // characters gives 3 lines, or 45 units.
                        int calcHeight = (int)((double)(barcodeDesc.Length / 60) + 1);
                        yPos1 = yPos1 + (calcHeight * 15);
                    }

                    // Human Readable Barcode Count Text String for Scanning i.e. 1/10.
                    ConcatBarcodeNum++;
                    // The counter reads like "3/12." and lets the operator check scanning order
                    // against the total concatenated barcode count.
                    string barcodeCountStr = ConcatBarcodeNum.ToString() + "/" + concatBarcodeCount.ToString() + ".";

                    if (paramBarcodeStr != null && paramBarcodeStr != "")
                    {
                        // Strip off beginning "," from Barcode String for Display
                        if (barcodeDesc.StartsWith(","))
                        {
                            barcodeDesc = barcodeDesc.Substring(1);
                        }

                        // Config Heading is currently 900451 with a total bar code length of 15 (44 with @8 hex conversion).
                        // Bar code display width is too close to paper width for A5 portrait.
                        // Reduce display, encoding, and printer image resolution from 300 to 200
                        // Special Test Case - No Para - No Code String
                        if (currentParamInfo.paramCode == "1000003")
                        {
                            // Test changing Group Heading - Based on Field Request
                            paramBarcodeStr = "^{STARTCODE B}^{FNC3}1040600";
                            barcodeImage = barcodeGenerator.GenerateBarcodeImageSource("^{STARTCODE B}^{FNC3}1040600");
                        }
                        else if (currentParamInfo.paramCode == "1000002")
                        {
                            paramBarcodeStr = "^{STARTCODE B}^{FNC3}1040601";
                            barcodeImage = barcodeGenerator.GenerateBarcodeImageSource("^{STARTCODE B}^{FNC3}1040601");
                        }
                        // DR Scan Package Code Only - Modify 200-Display Code Only
                        else if (currentParamInfo.paramCode == "616" && summaryRptInfo.ScannerName == DS3407_SCANNER_DESC)
                        {
                            int saveResolution = barcodeGenerator.Resolution;
                            // The generator's resolution is shared state. It is changed for this
                            // one image only and must be restored, or every later barcode would
                            // render at this setting.
                            barcodeGenerator.Resolution = HEADING_COLUMN2_LOCATION;

                            barcodeImage = barcodeGenerator.GenerateBarcodeImageSource("^{STARTCODE B}^{FNC3}" + paramBarcodeStr);

                            // REstore Resolution
                            barcodeGenerator.Resolution = saveResolution;
                        }
                        else
                        {
                            barcodeImage = barcodeGenerator.GenerateBarcodeImageSource("^{STARTCODE B}^{FNC3}" + paramBarcodeStr);
                        }

                        int col1Margin = LeftMargin;
						
                        /* V 5.0b - DR Scan Special Case Barcode Scaling Bug Fix
                         QX 710 and QX720 printed the default configuration barcode (^{STARTCODE B}^{FNC3}N591) scaled by 150%. 
                         ScaleFactor rescaling to 1024 per inch translates a scaling factor of 1.5 into 1536 per inch resolution.
                         Horizontal size definitions are based on 1024 dpi and max resolution is based on horizontal definitions.
                         The above resolution change for DR Scamse is what is actually causing the problem */
                        if (ReportDef.scaleFactor1DConcat > 1.1)
                            ReportDef.scaleFactor1DConcat = 1.1;

                        if (barcodeImage != null)
                        {
                            System.Windows.Rect barcodePosition;
                            // Parameter 607 in the left landscape column is placed at a fixed
                            // offset near the margin and sized by pixels, not by
                            // device-independent size.
                            if (currentParamInfo.paramCode == "607" && PageOrientation == PAGE_LANDSCAPE && col == 0) // Landscape - Special Case Display Char String
                            {
                                barcodePosition =
                                    new System.Windows.Rect(LeftMargin - 15, yPos1, barcodeImage.PixelWidth, barcodeImage.PixelHeight);
                            }
                            else
                            {
                                barcodePosition = 
									new System.Windows.Rect(col1Margin + PageColumn[col] + barcodeIndent + captionIndent, 
											yPos1, 
											barcodeImage.Width, 
											barcodeImage.Height);
                            }
                            ContentHeight += (int)barcodePosition.Height;
                            // The count text is skipped on flow documents and text parameters,
                            // except for parameter 616, which always shows it.
                            if (!FlowDocType && !textParam || currentParamInfo.paramCode == "616")
                                ReportText.DrawReportPageText(barcodeCountStr, 
									dispCountLocX, 
									dispCountLocY, 
									10, 
									ref ReportPage);
                            
                            DrawBarcodePicture(barcodeImage, 
								barcodePosition, 
								ref ReportPage,
                                ReportDef.scaleFactor1DConcat,
                                ReportDef.scaleFactor1DConcat,
                                System.Windows.Media.Stretch.UniformToFill);
                            Dump1DConcatParamInfo(barcodeImage);

                            if (PageOrientation == PAGE_LANDSCAPE)
                            {
                                // Landscape rows are packed 40 units tighter than portrait rows.
                                yPos1 = yPos1 + BarcodeImgHeight + BarcodeGap - 40;
                            }
                            else
                            {
                                yPos1 = yPos1 + BarcodeImgHeight + BarcodeGap;
                            }


                            if (col == 1)
                            {
                                // Lining up Right Hand Col Spacing with line break after one line of code. ( Saves space for other descriptions but screws up layout..)
                                ReportText.DrawFlowTextLine(" ", 12, System.Windows.FontWeights.Bold, flowRowNum, 0);
                                // The right column closes a landscape row pair. Blank lines are
                                // added to the flow text so the next pair starts below it.
                                ReportText.DrawFlowTextLine(" ", 12, System.Windows.FontWeights.Bold, flowRowNum, 0);
                                ReportText.DrawFlowTextLine(" ", 12, System.Windows.FontWeights.Bold, flowRowNum, 0);
                                ReportText.DrawFlowTextLine(" ", 12, System.Windows.FontWeights.Bold, flowRowNum, 0);
                            }
                        } // end barcodeImage != NULL
                    }   // barcodeStr != NULL
                PageCount++;
            }       // End of for

            // Will increment counter after the drawing the bar code.
            yPos1 = yPos1 + 10;
            DataElementHeight = yPos1;

            // Used for -i overide for forced saving of separate printer pages up to the number of displays.
            if (count <= barcodeCnt)
            {
                MorePages = true;
            }
            else
            {
                MorePages = false;
            }

            // Generation finished by a text group overrides the page count: no further pages are
            // produced.
            if (barcodeGenComplete == true || textParams == true)
            {
                barcodeGenComplete = true;
                MorePages = false;
            }

            return MorePages;
        }

        /// <summary>
        /// Builds a landscape flow page as a single two-cell table row. Each barcode fills the cell
        /// chosen by col. The table is added to flowDocument both on the normal exit and on the
        /// early text-group exit.
        /// </summary>
        public bool Create1DConcatFlowReportPageLandscape(ref System.Windows.Media.DrawingVisual vis, ref System.Windows.Documents.FixedPage ReportPage)
        {
            BarcodeImgHeight = barcodeGenerator.BarcodeHeight + barcodeGenerator.TopMargin + barcodeGenerator.BottomMargin + 1;

            System.Windows.Documents.TableRow tableRow = new System.Windows.Documents.TableRow();

            // Create New Flow Document V4.50
            System.Windows.Documents.TableCell employee1 = new System.Windows.Documents.TableCell();
            employee1.BorderBrush = System.Windows.Media.Brushes.White;
            employee1.ColumnSpan = 1;
            employee1.BorderThickness = new System.Windows.Thickness(1);
            System.Windows.Documents.TableCell employee2 = new System.Windows.Documents.TableCell();
            employee2.BorderBrush = System.Windows.Media.Brushes.White;
            employee2.ColumnSpan = 1;
            employee2.BorderThickness = new System.Windows.Thickness(1);

            tableRow.Cells.Add(employee1);
            tableRow.Cells.Add(employee2);
            // The row goes into the row group for curPage, so that group must exist before this
            // page is built.
            flowTable.RowGroups[curPage].Rows.Add(tableRow);

            for (int currRow = 1; count <= barcodeCnt && currRow <= barcodesPerPage && barcodeGenComplete == false; currRow++)
            {
                    System.Windows.Media.Imaging.BitmapSource barcodeImage = null;

                    hasMoreParams = false;

                    firstParam = true;
                    firstSynapseParam = true;
                    firstADFParam = true;
                    barcodeDesc = "";
                    textParam = false;
                    textParams = false;

                            // Descriptions now concatenated into a single truncated caption - so that it generates a block caption line with word wrap.
                            
                            // Desc and barcode string clear
                            paramBarcodeStr = "";
                            N5CommSetBarcodeString = "";
                            N5ADFBarcodeString = "";
                            N6BarcodeString = "";
                            DefaultBarcodeString = "";
                            EraseAllADFRulesBarcodeString = "";
                            DisableRuleSetsBarcodeString = "";
                            
                            // Get next code segment
                            col = 1 - (currRow % 2);
                            if (col == 1)
                            {
                                ReportText.DrawFlowTextLine(" ", 12, System.Windows.FontWeights.Bold, flowRowNum, col);
                            }

							while (count <= barcodeCnt && !hasMoreParams && !textParams)
                            {
                                CheckNextParam();
                                Load1DConcatParamInfo();
                                if (barcodeGenComplete == true || textParams == true)
                                {
                                    // Error on first page and Data too deep to start - Generate No page
                                    DataElementHeight = yPos1;
                                    barcodeGenComplete = true;
                                    // The table must still be attached on this early exit, or rows
                                    // built so far would be lost from the document.
                                    flowDocument.Blocks.Add(flowTable);
                                    MorePages = false;
                                    return MorePages;
                                }
                            }

                    if ((currentParamInfo.ParameterGroup != CurParamGroup) || (currentParamInfo.ParameterGroup == ParamGroup.OtherSettings && currentParamInfo.ParamCategory != CurParamCategory))
                    {
                        CurParamGroup = currentParamInfo.ParameterGroup;
                        if (currentParamInfo.ParameterGroup == ParamGroup.OtherSettings)
                        {
                            CurParamCategory = currentParamInfo.ParamCategory;
                            paramGroupDesc = currentParamInfo.ParamCategory;
                        }

                        // Print GroupTitle Heading
                        groupTitle = true;

                        // Special Test No Symbologies
                        if (CurParamGroup != ParamGroup.NoConfig && CurParamGroup != ParamGroup.Start
                            && CurParamGroup != ParamGroup.End)
                        {
                            yPos1 = yPos1 + 2;
                            // Group Number Changed Heading     (Aligning with paragraph is required)
                            ReportText.DrawFlowTextLine(paramGroupDesc, 12, System.Windows.FontWeights.Bold, flowRowNum, col);
                            DataElementHeight = DataElementHeight + 3;
                            yPos1 = yPos1 + 15;
                        }
                    }
                    else
                    {
                        yPos1 = yPos1 + 5;
                    }

                    if (currentParamInfo.ParameterGroup == ParamGroup.CommunicationSettings && currentParamInfo.ParamSubGroup != CurParamSubGroup)
                    {
                        CurParamSubGroup = currentParamInfo.ParamSubGroup;
                        groupSubTitle = true;
                        if (CurParamSubGroup != "")
                        {
                            yPos1 = yPos1 + 13;
                        }
                    }
                    else
                    {
                        yPos1 = yPos1 + 5;
                    }

                    if (FlowDocType)
                    {
                        // Extra blank lines separate consecutive barcodes in the same group. They
                        // are skipped under a new heading, and for the firmware, model and tone
                        // groups.
                        if (groupTitle == false && groupSubTitle == false && currentParamInfo.ParameterGroup != ParamGroup.FirmwareList && currentParamInfo.ParameterGroup != ParamGroup.SupportedScannerModels && currentParamInfo.ParameterGroup != ParamGroup.ScanToneDetails)
                        {
                            // Adjust Symbologies spacing - Reduce space between paragraphs to allow for more output in a flow doc page
                            ReportText.DrawFlowTextLine(" ", 10, System.Windows.FontWeights.Normal, flowRowNum, col);
                            ReportText.DrawFlowTextLine(" ", 8, System.Windows.FontWeights.Normal, flowRowNum, col);
                        }
                    }

                    // Human Readable Barcode Count Text String for Scanning i.e. 1/10.
                    ConcatBarcodeNum++;
                    string barcodeCountStr = "   " + ConcatBarcodeNum.ToString() + "/" + concatBarcodeCount.ToString() + ".";

                    if (paramBarcodeStr != null && paramBarcodeStr != "")
                    {
                        // Strip off beginning "," from Barcode String for Display
                        if (barcodeDesc.StartsWith(","))
                        {
                            barcodeDesc = barcodeDesc.Substring(1);
                        }

                        // Config Heading is currently 900451 with a total bar code length of 15 (44 with @8 hex conversion).
                        // Bar code display width is too close to paper width for A5 portrait.
                        // Reduce display, encoding, and printer image resolution from 300 to 200

                        // DR Scan Package Code Only - Modify 200-Display Code Only
                        if (currentParamInfo.paramCode == "616" && summaryRptInfo.ScannerName == DS3407_SCANNER_DESC)
                        {
                            int saveResolution = barcodeGenerator.Resolution;
                            barcodeGenerator.Resolution = HEADING_COLUMN2_LOCATION;

                            barcodeImage = barcodeGenerator.GenerateBarcodeImageSource("^{STARTCODE B}^{FNC3}" + paramBarcodeStr);

                            // REstore Resolution
                            barcodeGenerator.Resolution = saveResolution;
                        }
                        else
                        {
                            barcodeImage = barcodeGenerator.GenerateBarcodeImageSource("^{STARTCODE B}^{FNC3}" + paramBarcodeStr);
                        }

                        /* V 5.0b - DR Scan Special Case Barcode Scaling Bug Fix
                         QX 710 and QX720 printed the default configuration barcode (^{STARTCODE B}^{FNC3}N591) scaled by 150%. 
                         ScaleFactor rescaling to 1024 per inch translates a scaling factor of 1.5 into 1536 per inch resolution.
                         Horizontal size definitions are based on 1024 dpi and max resolution is based on horizontal definitions.
                         The above resolution change for DR Scamse is what is actually causing the problem */
                        if (ReportDef.scaleFlowFactor1DConcat > 1.1)
                            ReportDef.scaleFlowFactor1DConcat = 1.1;

                        int col1Margin = LeftMargin;


                        if (barcodeImage != null)
                        {
                            System.Windows.Rect barcodePosition = new System.Windows.Rect(col1Margin + PageColumn[col] + 15, yPos1, barcodeImage.Width, barcodeImage.Height);
                            ContentHeight += (int)barcodePosition.Height;
                            // Moved to Top of Bar Code
                            dispCountLocY = (int)barcodePosition.Top + (int)((barcodePosition.Bottom - barcodePosition.Top) / 2);
                            dispCountLocX = LeftMargin + PageColumn[col] - 40;

                            ReportText.DrawBarcodePictureFillGridCellConcat(dc,
                                                                            barcodeImage,
                                                                            barcodePosition,
                                                                            flowRowNum,
                                                                            col,
                                                                            barcodeCountStr,
                                                                            includeCaptions,
                                                                            barcodeDesc,
                                                                            ReportDef.scaleFlowFactor1DConcat,
                                                                            ReportDef.scaleFlowFactor1DConcat);
                            Dump1DConcatParamInfo(barcodeImage);

                            yPos1 = yPos1 + BarcodeImgHeight + BarcodeGap;

                        }   // barcodeImage != NULL
                    }       // barcodeStr != NULL
                PageCount++;
            }           // End of for

            // Will increment counter after the drawing the bar code.
            yPos1 = yPos1 + 10;
            DataElementHeight = yPos1;

            // Used for -i overide for forced saving of separate printer pages up to the number of displays.
            if (count <= barcodeCnt)
            {
                MorePages = true;
            }
            else
            {
                MorePages = false;
            }

            if (barcodeGenComplete == true || textParams == true)
            {
                barcodeGenComplete = true;
                MorePages = false;
            }

            // The same table object is re-added each time a page is built.
            flowDocument.Blocks.Add(flowTable);

            return MorePages;
        }
    }
}
