/*
 * Builds and runs a WinForms panel that edits the label settings of a legend layer: `init` creates
 * five stacked group boxes (value, font, label, outline, position) plus an include-in-legend
 * checkbox, all inside `Panel`. `Read` loads every control from `mvc.ParamsLabel`. `Write` stores
 * the controls back, turning checkboxes into font-style flags and the 3×3 button grid into a
 * position value. Control events are forwarded to methods on the model `mvc`, which reports back
 * through `doCallback`. That callback can first `Write` and refresh the preview, then enables or
 * disables controls according to its code. `UpdatePreview` copies the settings into the first
 * layer of a preview viewer and overrides some of them so a sample label can be drawn.
 */
using System ;

using LorlaRel.RTL ;
using LorlaRel.NDK ;
using LorlaRel.NDK.WinForms ;
using System.Windows.Forms ;
using System.Drawing ;
using static LorlaRel.NDK.__Global ;
using static LorlaRel.NDK.WinForms.__Global ;

namespace Internal
{
	/// <summary>
	/// MVC control for Label parameters.
	/// </summary>
	internal class LegendLabelPanel : VX6 {

	   /// <summary>
	   /// The four option checkboxes. `chkShowLegend` is added straight to `Panel` below the
	   /// position group by `init`; the other three sit in the value group.
	   /// </summary>
	   CheckBox	chkVisible	; 		// Visible
	   CheckBox	chkShowLegend	;		// ShowLegend
	   CheckBox	chkAllocator	;		// Allocator
	   /// <summary>
	   /// Inverted against the model: `Read` checks this box when `ParamsLabel.Duplicates` is
	   /// false, and `Write` stores the negation back, so a round trip keeps the value.
	   /// </summary>
	   CheckBox	chkDuplicates	;		// Duplicates
	   GroupBox	gpbValue	;
	   GroupBox	gpbLabel	;
	   GroupBox	gpbFont	;
	   GroupBox	gpbOutline	;
	   GroupBox	gpbPosition	;
	   Label	lblFontName	;
	   DRAROVEL_FontNameComboBox	cmbFontName	;
	   Label	lblFontSize	;
	   DRAROVEL_SizeComboBox	cmbFontSize	;
	   Label	lblFontColor	;
	   DRAROVEL_ColorComboBox		cmbFontColor	;
	   Label	lblWidth	;
	   Label	lblHeight	;
	   Label	lblColor	;
	   DRAROVEL_SizeComboBox	cmbWidth	;
	   DRAROVEL_SizeComboBox	cmbHeight	;
	   DRAROVEL_ColorComboBox		cmbColor	;
	   Label	lblPattern	;
	   DRAROVEL_PatternComboBox	cmbPattern	;
	   Label	lblShield	;
	   DRAROVEL_ShieldComboBox		cmbShield	;
	   /// <summary>
	   /// Field/expression editor for the label text. When its text is null or empty,
	   /// `showFieldChange` disables every other group, so the rest of the panel only becomes
	   /// editable once it holds text.
	   /// </summary>
	   DRAROVEL_FieldValueComboBox	cmbValue	;
	   /// <summary>
	   /// Instantiated at the end of `createValueGroup`; it is not added to any control collection.
	   /// </summary>
	   FontDialog	dlgFont	;
	   CheckBox	chkBold	;
	   CheckBox	chkItalic	;
	   CheckBox	chkUnderline	;
	   CheckBox	chkStrikeout	;
	   /// <summary>
	   /// Not part of the font-style flags. `Read` checks it when the label pattern is `Clear`, and
	   /// `disableShadow` turns its state into a TRANSPARENT or SOLID pattern in `cmbPattern`.
	   /// </summary>
	   CheckBox	chkShadow	;
	   Label	lblOutlineStyle	;
	   DRAROVEL_PenStyleComboBox	cmbOutlineStyle	;
	   Label	lblOutlineColor	;
	   DRAROVEL_ColorComboBox		cmbOutlineColor	;
	   Label	lblOutlineWidth	;
	   DRAROVEL_SizeComboBox	cmbOutlineWidth	;
	   Label	lblOutlinePattern	;
	   DRAROVEL_PatternComboBox	cmbOutlinePattern	;
	   Label	lblSmartSize	;
	   DRAROVEL_SizeComboBox	cmbSmartSize	;
	   Label	lblPosition	;
	   /// <summary>
	   /// Overlay sized in `createPositionGroup` to cover the 3×3 button grid exactly.
	   /// `positionExNotify` swaps between it and the grid depending on whether a position field is
	   /// chosen.
	   /// </summary>
	   LabelFieldPanel		fldPosition			;
	   /// <summary>
	   /// Picks a field to drive label position. A non-empty `Field` here makes `Write` emit a
	   /// FIELD position instead of the grid flags.
	   /// </summary>
	   DRAROVEL_FieldButton	btnPositionField	;
	   /// <summary>
	   /// Nine grid buttons whose `Text` is their state: "X" means the position is selected and an
	   /// empty string means it is not. `doPositionClick` toggles it, `Read` sets it from position
	   /// bits and `Write` reads it back.
	   /// </summary>
	   MXF		btnUpLeft		;
	   MXF		btnUpCenter		;
	   MXF		btnUpRight		;
	   MXF		btnMiddleLeft		;
	   MXF		btnMiddleCenter		;
	   MXF		btnMiddleRight		;
	   MXF		btnDownLeft		;
	   MXF		btnDownCenter		;
	   MXF		btnDownRight		;
	   /// <summary>
	   /// Maps to bit 1024 of the position value in `Read` and to `DRAROVEL_LabelPosition.Flow` in
	   /// `Write`.
	   /// </summary>
	   CheckBox	chkFlow	;
	   Label	lblAlignment	;
	   Label	lblRotation		;
	   /// <summary>
	   /// Plain drop-down list whose item index is the alignment code: 0 Single, 1 LeftJustify, 2
	   /// Center, 3 RightJustify, 4 Follow. `Read`, `Write` and `alignmentChange` all depend on
	   /// this order.
	   /// </summary>
	   ComboBox	cmbAlignment	;
	   DRAROVEL_RotationComboBox	cmbRotation	;
		/* <summary>
		///   Style editing.
		/// </summary> 
		/// 
		/// <value>
		///   True if any style can be edited.
		/// </value> */
		protected internal override bool fget_HasPreview(){
			bool result;
			// Delegates to the model, so this may only be called after `init` has assigned `mvc`.
			result = mvc.HasPreview;
			return result;
		}

	   /// <summary>
	   /// Model for this page, taken from `G9vN.v9X0.Label` in `init`. Every event handler in this
	   /// class forwards to it, and it reports back through `doCallback`.
	   /// </summary>
	   private DRAROVEL_ControlLegendFormMVC_Label mvc		; // is MVC model

		// MIX1
		internal void createValueGroup (){
			// Builds the topmost group (value expression and its three option checkboxes). It must
			// run first because `createFontGroup` positions itself from this group's `Top` and
			// `Height`.
			var self = this;
			int top;
			RightToLeft rtl = G9vN.RightToLeft;
			gpbValue	         	            = new GroupBox ();
	   Panel.Controls.Add(gpbValue);
			gpbValue.Top	                    = self.B9Yw (4);
			gpbValue.Height	                    = self.B9Yw (256);
			PlaceControl (rtl, null, gpbValue, self.B9Yw (8),self.B9Yw (380));
			// Anchors to the side the layout reads from, so the group stays pinned to that edge
			// when the panel is resized.
			if (rtl == RightToLeft.Yes ){
				gpbValue.Anchor	                    = AnchorStyles.Right | AnchorStyles.Top ;}
			else{
				gpbValue.Anchor	                    = AnchorStyles.Left | AnchorStyles.Top ;}
			gpbValue.Text	                   	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_VALUE );
			cmbValue	                        	= new DRAROVEL_FieldValueComboBox (gpbValue);
			chkVisible	                      	= new CheckBox ();
			chkAllocator	                      	= new CheckBox ();
			chkDuplicates	                     	= new CheckBox ();
			// Layout is suspended while children are added and positioned, and resumed with
			// `false` so no immediate relayout reorders the manual coordinates.
			gpbValue.SuspendLayout();
				gpbValue.Controls.Add(cmbValue);
				gpbValue.Controls.Add(chkVisible);
				gpbValue.Controls.Add(chkAllocator);
				gpbValue.Controls.Add(chkDuplicates);
				// `top` is a running vertical cursor inside the group box. It starts below the
				// caption, and each row adds its control height plus a gap.
				top	                      	= self.B9Yw (24);
				cmbValue.AutoCompleteMode  	= AutoCompleteMode.None ;
				cmbValue.Top	                	= top;
			   	PlaceControl (rtl, null, cmbValue, self.B9Yw (16), -1 );
				// Loads the field names known to the form so the user can pick one. Clearing the
				// selection afterwards leaves the editor empty until `Read` sets `Value`.
				cmbValue.Fill (G9vN.v9X0.FieldNames );
				cmbValue.SelectedIndex	         	= -1;
				// Uses `TextChanged` rather than a selection event so that typed expressions, as
				// well as picked fields, reach the model.
				cmbValue.TextChanged	 	+= new System.EventHandler(doFieldChange);
				// Moves the cursor below the combo, plus a gap of `B9Yw(6)`, so the three
				// checkboxes share one row.
				top 	=  top + cmbValue.Height 	+ self.B9Yw (6);
				chkVisible.Top	                  	= top;
				chkVisible.Text	                  	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_VISIBLE );
				chkVisible.Size	                 	= chkVisible.PreferredSize ;
				// The three checkboxes sit in columns at 16, 136 and 256, the same column grid the
				// later groups use.
				PlaceControl (rtl, null, chkVisible, self.B9Yw (16),self.B9Yw (120));
				// Defaults are all checked; `Read` overwrites them from the model.
				chkVisible.Checked	            	= true;
				chkAllocator.Top	                 	= top;
				chkAllocator.Text	                  	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_AVOIDOVERLAP );
				chkAllocator.Size	                	= chkAllocator.PreferredSize ;
				PlaceControl (rtl, null, chkAllocator, self.B9Yw (136),self.B9Yw (120));
				chkAllocator.Checked	           	= true;
				chkDuplicates.Top	                   	= top;
				chkDuplicates.Text	                  	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_AVOIDDUPLICATES );
				chkDuplicates.Size	                 	= chkDuplicates.PreferredSize ;
				PlaceControl (rtl, null, chkDuplicates, self.B9Yw (256),self.B9Yw (107));
				chkDuplicates.Checked	         	= true;
			 	gpbValue.ResumeLayout(false);
			// Final height is the checkbox row bottom plus a bottom margin. If `B9Yw` returned its
			// input, with a 21-pixel combo and 17-pixel checkbox this gives 24+21+6 = 51 for
			// `top`, then 51+17+16 = 84.
			gpbValue.Height	                    = top+ chkVisible.Height + self.B9Yw (16);
			dlgFont	                       	= new FontDialog ();
		}

		// MIX2
		internal void createLabelGroup (){
			// Builds the label background group (color, pattern, shield, width, height, smart
			// size). It is placed below the font group, so `createFontGroup` must have run before
			// it.
			var self = this;
			int top;
			RightToLeft rtl = G9vN.RightToLeft;
			gpbLabel		                        = new GroupBox ();
			Panel.Controls.Add(gpbLabel);
			// Stacks under the font group with an 8-unit gap; reading `gpbFont.Height` here
			// requires the font group's final height to be set already.
			gpbLabel.Top	                        = gpbFont.Top +gpbFont.Height + self.B9Yw (8);
			gpbLabel.Height	                        = self.B9Yw (512);
			PlaceControl (rtl, null, gpbLabel, self.B9Yw (8),self.B9Yw (380));
			if (rtl == RightToLeft.Yes ){
				gpbLabel.Anchor	                        = AnchorStyles.Right | AnchorStyles.Top ;}
			else{
				gpbLabel.Anchor	                        = AnchorStyles.Left | AnchorStyles.Top ;}
			gpbLabel.Text	                       	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_LABEL );
			lblColor	                          	= new Label ();
			lblPattern		                        = new Label ();
			lblShield		                        = new Label ();
			cmbColor	                          	= new DRAROVEL_ColorComboBox ();
			cmbPattern	                          	= new DRAROVEL_PatternComboBox ();
			cmbShield	                          	= new DRAROVEL_ShieldComboBox ();
			lblWidth	                          	= new Label ();
			lblHeight		                        = new Label ();
			lblSmartSize	                          	= new Label ();
			cmbWidth	                          	= new DRAROVEL_SizeComboBox ();
			cmbHeight	                          	= new DRAROVEL_SizeComboBox ();
			cmbSmartSize	                          	= new DRAROVEL_SizeComboBox ();
			gpbLabel.SuspendLayout();
				gpbLabel.Controls.Add(lblColor);
				gpbLabel.Controls.Add(lblPattern);
				gpbLabel.Controls.Add(lblShield);
				gpbLabel.Controls.Add(cmbColor);
				gpbLabel.Controls.Add(cmbPattern);
				gpbLabel.Controls.Add(cmbShield);
				gpbLabel.Controls.Add(lblWidth);
				gpbLabel.Controls.Add(lblHeight);
				gpbLabel.Controls.Add(lblSmartSize);
				gpbLabel.Controls.Add(cmbWidth);
				gpbLabel.Controls.Add(cmbHeight);
				gpbLabel.Controls.Add(cmbSmartSize);
				// Two rows of labels, each followed by a row of combos, in the 16/136/256 column
				// grid.
				top	                          	= self.B9Yw (24);
				lblColor.Top	                     	= top;
				lblColor.Text	                      	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR );
				lblColor.Size	                     	= lblColor.PreferredSize ;
				PlaceControl (rtl, null, lblColor, self.B9Yw (16),lblColor.Width);
				lblPattern.Top	                         	= top;
				lblPattern.Text	                         	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN );
				lblPattern.Size	                        	= lblPattern.PreferredSize ;
				PlaceControl (rtl, null, lblPattern, self.B9Yw (136),lblPattern.Width);
				lblShield.Top	                        	= top;
				lblShield.Text	                        	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SHIELD );
				lblShield.Size	                       	= lblPattern.PreferredSize ;
				PlaceControl (rtl, null, lblShield, self.B9Yw (256),lblPattern.Width);
				// Drops the cursor past the label row plus a 2-unit gap so the combos sit right
				// under their captions.
				top 	=  top + lblShield.Height 	+ self.B9Yw (2);
				cmbColor.Top	                 	= top;
				PlaceControl (rtl, null, cmbColor, self.B9Yw (16),self.B9Yw (107));
				cmbColor.Fill (true, true );
				// Color changes go to the generic control-change path, while pattern and shield
				// have their own handlers because they feed the bitmap-dependent enabling done in
				// `updateBitmap`.
				cmbColor.SelectedIndexChanged	 	+= new System.EventHandler(doControlChange);
				cmbColor.CustomEvent	 	+= new DRAROVEL_ComboBoxHelperCustomEvent(Y9YS);
				cmbPattern.Top	                 	= top;
				PlaceControl (rtl, null, cmbPattern, self.B9Yw (136),self.B9Yw (107));
				cmbPattern.Fill (true  );
				cmbPattern.SelectedIndexChanged	 	+= new System.EventHandler(doPatternChange);
				cmbPattern.CustomEvent	 	+= new DRAROVEL_ComboBoxHelperCustomEvent(Y9Ya);
				// Pattern and shield combos also take a bitmap-supplying handler in addition to
				// the custom-entry handler.
				cmbPattern.GetBitmapEvent	 	+= new DRAROVEL_ComboBoxHelperGetBitmapEvent(O9YW);
				cmbShield.Top	                 	= top;
				PlaceControl (rtl, null, cmbShield, self.B9Yw (256),self.B9Yw (107));
				cmbShield.Fill  ();
				cmbShield.SelectedIndexChanged	 	+= new System.EventHandler(doShieldChange);
				cmbShield.CustomEvent	 	+= new DRAROVEL_ComboBoxHelperCustomEvent(q9YT);
				cmbShield.GetBitmapEvent	 	+= new DRAROVEL_ComboBoxHelperGetBitmapEvent(z9Y5);
				// Larger 8-unit gap separates the color/pattern/shield block from the size block.
				top 	=  top + cmbShield.Height + self.B9Yw (8);
				lblWidth.Top	                      	= top;
				lblWidth.Text	                       	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_WIDTH );
				lblWidth.Size	                      	= lblWidth.PreferredSize ;
				PlaceControl (rtl, null, lblWidth, self.B9Yw (16),lblWidth.Width);
				lblHeight.Top	                         	= top;
				lblHeight.Text	                         	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_HEIGHT );
				lblHeight.Size	                        	= lblHeight.PreferredSize ;
				PlaceControl (rtl, null, lblHeight, self.B9Yw (136),lblHeight.Width);
				lblSmartSize.Top	                         	= top;
				lblSmartSize.Text	                         	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SMART_SIZE );
				lblSmartSize.Size	                        	= lblSmartSize.PreferredSize ;
				PlaceControl (rtl, null, lblSmartSize, self.B9Yw (256),lblSmartSize.Width);
				top 	=  top + lblWidth.Height 	+ self.B9Yw (2);
				cmbWidth.Top	                 	= top;
				PlaceControl (rtl, null, cmbWidth, self.B9Yw (16),self.B9Yw (107));
				cmbWidth.Fill (true ,false ,false ,false );
				cmbWidth.SelectedIndexChanged	 	+= new System.EventHandler(doControlChange);
				cmbWidth.CustomEvent	 	+= new DRAROVEL_ComboBoxHelperCustomEvent(O9Ys);
				cmbHeight.Top	                 	= top;
				PlaceControl (rtl, null, cmbHeight, self.B9Yw (136),self.B9Yw (107));
				cmbHeight.Fill (true ,false ,false ,false );
				cmbHeight.SelectedIndexChanged	 	+= new System.EventHandler(doControlChange);
				cmbHeight.CustomEvent	 	+= new DRAROVEL_ComboBoxHelperCustomEvent(O9Ys);
				cmbSmartSize.Top	                 	= top;
				PlaceControl (rtl, null, cmbSmartSize, self.B9Yw (256),self.B9Yw (107));
				cmbSmartSize.Fill (false ,false ,true ,false );
				// Two handlers on one event run in subscription order, so the smart-size model
				// notification fires before the generic control change.
				cmbSmartSize.SelectedIndexChanged	 	+= new System.EventHandler(doSmartSizeFieldChange);
				cmbSmartSize.SelectedIndexChanged	 	+= new System.EventHandler(doControlChange);
				cmbSmartSize.CustomEvent	 	+= new DRAROVEL_ComboBoxHelperCustomEvent(O9Ys);
				gpbLabel.ResumeLayout(false);
				// The group's final height is the bottom of the size combos plus a 16-unit margin;
				// this value positions `gpbOutline`.
				top 	=  top + cmbHeight.Height 	+ self.B9Yw (16);
				gpbLabel.Height	                      	=  top ;
		}

		// MIX3
		internal void createFontGroup (){
			// Builds the font group (name, size, color, four style checkboxes and the shadow
			// checkbox). It sits under the value group and above the label group, so it must run
			// between those two creators.
			var self = this;
			int top;
			RightToLeft rtl = G9vN.RightToLeft;
			gpbFont		                   	= new GroupBox ();
			Panel.Controls.Add(gpbFont);
			// Depends on `gpbValue` already having its final computed height from
			// `createValueGroup`.
			gpbFont.Top	                   	= gpbValue.Top +gpbValue.Height + self.B9Yw (8);
			gpbFont.Height	                   	= self.B9Yw (512);
			PlaceControl (rtl, null, gpbFont, self.B9Yw (8),self.B9Yw (380));
			if (rtl == RightToLeft.Yes ){
				gpbFont.Anchor	                   	= AnchorStyles.Right | AnchorStyles.Top ;}
			else{
				gpbFont.Anchor	                   	= AnchorStyles.Left | AnchorStyles.Top ;}
			gpbFont.Text	                  	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FONT );
			lblFontName	                     	= new Label ();
			lblFontSize	                     	= new Label ();
			lblFontColor	                     	= new Label ();
			cmbFontName	                     	= new DRAROVEL_FontNameComboBox ();
			cmbFontSize	                     	= new DRAROVEL_SizeComboBox ();
			cmbFontColor	                     	= new DRAROVEL_ColorComboBox ();
			chkBold	                    	= new CheckBox ();
			chkUnderline	                   	= new CheckBox ();
			chkShadow	                    	= new CheckBox ();
			chkItalic	                    	= new CheckBox ();
			chkStrikeout	                  	= new CheckBox ();
			gpbFont.SuspendLayout();
				gpbFont.Controls.Add(lblFontName);
				gpbFont.Controls.Add(lblFontSize);
				gpbFont.Controls.Add(lblFontColor);
				gpbFont.Controls.Add(cmbFontName);
				gpbFont.Controls.Add(cmbFontSize);
				gpbFont.Controls.Add(cmbFontColor);
				gpbFont.Controls.Add(chkBold);
				gpbFont.Controls.Add(chkUnderline);
				gpbFont.Controls.Add(chkShadow);
				gpbFont.Controls.Add(chkItalic);
				gpbFont.Controls.Add(chkStrikeout);
				// First row holds captions, second row the name/size/color combos, then two rows
				// of checkboxes.
				top	                     	= self.B9Yw (24);
				lblFontName.Top	                     	= top;
				lblFontName.Text	                    	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_NAME );
				lblFontName.Size	                   	= lblFontName.PreferredSize ;
				PlaceControl (rtl, null, lblFontName, self.B9Yw (16),lblFontName.Width);
				lblFontSize.Top	                        	= top;
				lblFontSize.Text	                     	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SIZE );
				lblFontSize.Size	                      	= lblFontSize.PreferredSize ;
				PlaceControl (rtl, null, lblFontSize, self.B9Yw (136),lblFontSize.Width);
				lblFontColor.Top	                        	= top;
				lblFontColor.Text	                     	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR );
				lblFontColor.Size	                      	= lblFontColor.PreferredSize ;
				PlaceControl (rtl, null, lblFontColor, self.B9Yw (256),lblFontColor.Width);
				top 	=  top + lblFontName.Height 	+ self.B9Yw (2);
				cmbFontName.Top	                   	= top;
				PlaceControl (rtl, null, cmbFontName, self.B9Yw (16),self.B9Yw (107));
				cmbFontName.Fill  ();
				cmbFontName.SelectedIndexChanged	 	+= new System.EventHandler(doControlChange);
				cmbFontSize.Top	                  	= top;
				PlaceControl (rtl, null, cmbFontSize, self.B9Yw (136),self.B9Yw (107));
				cmbFontSize.Fill (true ,false ,true ,true );
				cmbFontSize.SelectedIndexChanged	 	+= new System.EventHandler(doControlChange);
				cmbFontSize.CustomEvent	 	+= new DRAROVEL_ComboBoxHelperCustomEvent(O9Ys);
				cmbFontColor.Top	                    	= top;
				PlaceControl (rtl, null, cmbFontColor, self.B9Yw (256),self.B9Yw (107));
				cmbFontColor.Fill (true, true  );
				cmbFontColor.SelectedIndexChanged	 	+= new System.EventHandler(doControlChange);
				cmbFontColor.CustomEvent	 	+= new DRAROVEL_ComboBoxHelperCustomEvent(Y9YS);
				// The style checkboxes start 4 units below the combos.
				top 	=  top + cmbFontColor.Height 	+ self.B9Yw (4);
				chkBold.Top	                      	= top;
				chkBold.Text	                     	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_DLGFONT_CHKBOLD );
				chkBold.Size	                    	= chkBold.PreferredSize ;
				PlaceControl (rtl, null, chkBold, self.B9Yw (16),self.B9Yw (107));
				// Checkboxes notify on `Click`, not `CheckedChanged`, so setting `Checked` from
				// code in `Read` does not raise a model change.
				chkBold.Click	 	+= new System.EventHandler(doControlChange);
				chkUnderline.Top	                   	= top;
				chkUnderline.Text	                  	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_DLGFONT_CHKUNDERLINE );
				chkUnderline.Size	                 	= chkUnderline.PreferredSize ;
				PlaceControl (rtl, null, chkUnderline, self.B9Yw (136),self.B9Yw (107));
				chkUnderline.Click	 	+= new System.EventHandler(doControlChange);
				chkShadow.Top	                    	= top;
				chkShadow.Text	                   	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SHADOW );
				chkShadow.Size	                  	= chkShadow.PreferredSize ;
				PlaceControl (rtl, null, chkShadow, self.B9Yw (256),self.B9Yw (107));
				// Shadow goes to its own model handler rather than the generic change, because it
				// affects the label pattern.
				chkShadow.Click	 	+= new System.EventHandler(doShadowChange);
				// Second checkbox row holds only italic and strikeout; the third column is left
				// empty.
				top	 	= top	+ chkBold.Height + self.B9Yw (2);

				chkItalic.Top	                    	= top;
				chkItalic.Text	                   	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_DLGFONT_CHKITALIC );
				chkItalic.Size	                  	= chkItalic.PreferredSize ;
				PlaceControl (rtl, null, chkItalic, self.B9Yw (16),self.B9Yw (107));
				chkItalic.Click	 	+= new System.EventHandler(doControlChange);
				chkStrikeout.Top	                  	= top;
				chkStrikeout.Text	                   	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_DLGFONT_STRIKEOUT );
				chkStrikeout.Size	                  	= chkStrikeout.PreferredSize ;
				PlaceControl (rtl, null, chkStrikeout, self.B9Yw (136),self.B9Yw (107));
				chkStrikeout.Click	 	+= new System.EventHandler(doControlChange);

				gpbFont.ResumeLayout(false);
				// The height ends at the second checkbox row plus a margin and is used by
				// `createLabelGroup` for its `Top`.
				gpbFont.Height	                   	= top + chkItalic.Height + self.B9Yw (16);
			}

		// MIX4
		internal void createOutlineGroup (){
			// Builds the outline group (style, color, pattern, width). It stacks under the label
			// group, so `createLabelGroup` must run first.
			var self = this;
			int top;
			RightToLeft rtl = G9vN.RightToLeft;
			gpbOutline		                            = new GroupBox ();
			Panel.Controls.Add(gpbOutline);
			// Needs `gpbLabel.Height` already replaced with its computed value.
			gpbOutline.Top	                            = gpbLabel.Top +gpbLabel.Height + self.B9Yw (8);
			gpbOutline.Height	                            = self.B9Yw (512);
			PlaceControl (rtl, null, gpbOutline, self.B9Yw (8),self.B9Yw (380));
			if (rtl == RightToLeft.Yes ){
				gpbOutline.Anchor	                            = AnchorStyles.Right | AnchorStyles.Top ;}
			else{
				gpbOutline.Anchor	                            = AnchorStyles.Left | AnchorStyles.Top ;}
			gpbOutline.Text	                           	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_OUTLINE );
			lblOutlineStyle	                               	= new Label ();
			lblOutlineColor	                              	= new Label ();
			lblOutlinePattern		                            = new Label ();
			cmbOutlineStyle	                              	= new DRAROVEL_PenStyleComboBox ();
			cmbOutlineColor	                              	= new DRAROVEL_ColorComboBox ();
			cmbOutlinePattern	                              	= new DRAROVEL_PatternComboBox ();
			lblOutlineWidth	                              	= new Label ();
			cmbOutlineWidth	                              	= new DRAROVEL_SizeComboBox ();
			gpbOutline.SuspendLayout();
				gpbOutline.Controls.Add(lblOutlineStyle);
				gpbOutline.Controls.Add(lblOutlineColor);
				gpbOutline.Controls.Add(lblOutlinePattern);
				gpbOutline.Controls.Add(cmbOutlineStyle);
				gpbOutline.Controls.Add(cmbOutlineColor);
				gpbOutline.Controls.Add(cmbOutlinePattern);
				gpbOutline.Controls.Add(lblOutlineWidth);
				gpbOutline.Controls.Add(cmbOutlineWidth);
				top	                              	= self.B9Yw (24);
				lblOutlineStyle.Top	                          	= top;
				lblOutlineStyle.Text	                           	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STYLE );
				lblOutlineStyle.Size	                          	= lblOutlineStyle.PreferredSize ;
				PlaceControl (rtl, null, lblOutlineStyle, self.B9Yw (16),lblOutlineStyle.Width);
				lblOutlineColor.Top	                             	= top;
				lblOutlineColor.Text	                             	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR );
				lblOutlineColor.Size	                            	= lblOutlineColor.PreferredSize ;
				PlaceControl (rtl, null, lblOutlineColor, self.B9Yw (136),lblOutlineColor.Width);
				lblOutlinePattern.Top	                             	= top;
				lblOutlinePattern.Text	                             	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN );
				lblOutlinePattern.Size	                            	= lblOutlinePattern.PreferredSize ;
				PlaceControl (rtl, null, lblOutlinePattern, self.B9Yw (256),lblOutlinePattern.Width);
				top 	=  top + lblOutlineStyle.Height 	+ self.B9Yw (2);
				cmbOutlineStyle.Top	                      	= top;
				PlaceControl (rtl, null, cmbOutlineStyle, self.B9Yw (16),self.B9Yw (107));
				cmbOutlineStyle.Fill  (false );
				// Both outline style and outline pattern report through `doOPatternChange`, so
				// either one changing reaches the outline-bitmap path in the model.
				cmbOutlineStyle.SelectedIndexChanged	 	+= new System.EventHandler(doOPatternChange);
				cmbOutlineStyle.CustomEvent	 	+= new DRAROVEL_ComboBoxHelperCustomEvent(Y9Ya);
				cmbOutlineStyle.GetBitmapEvent	 	+= new DRAROVEL_ComboBoxHelperGetBitmapEvent(d9Yq);
				cmbOutlineColor.Top	                      	= top;
				PlaceControl (rtl, null, cmbOutlineColor, self.B9Yw (136),self.B9Yw (107));
				cmbOutlineColor.Fill (true, true  );
				cmbOutlineColor.SelectedIndexChanged	 	+= new System.EventHandler(doControlChange);
				cmbOutlineColor.CustomEvent	 	+= new DRAROVEL_ComboBoxHelperCustomEvent(Y9YS);
				cmbOutlinePattern.Top	                      	= top;
				PlaceControl (rtl, null, cmbOutlinePattern, self.B9Yw (256),self.B9Yw (107));
				cmbOutlinePattern.Fill (false  );
				cmbOutlinePattern.SelectedIndexChanged	 	+= new System.EventHandler(doOPatternChange);
				cmbOutlinePattern.CustomEvent	 	+= new DRAROVEL_ComboBoxHelperCustomEvent(Y9Ya);
				cmbOutlinePattern.GetBitmapEvent	 	+= new DRAROVEL_ComboBoxHelperGetBitmapEvent(O9YW);
				// Width gets its own caption row and combo row in the first column only.
				top 	=  top + cmbOutlinePattern.Height 	+ self.B9Yw (8);
				lblOutlineWidth.Top	                      	= top;
				lblOutlineWidth.Text	                       	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_WIDTH );
				lblOutlineWidth.Size	                      	= lblOutlineWidth.PreferredSize ;
				PlaceControl (rtl, null, lblOutlineWidth, self.B9Yw (16),lblOutlineWidth.Width);
				top 	=  top + lblOutlineWidth.Height 	+ self.B9Yw (2);
				cmbOutlineWidth.Top	                      	= top;
				PlaceControl (rtl, null, cmbOutlineWidth, self.B9Yw (16),self.B9Yw (107));
				cmbOutlineWidth.Fill  (false ,true ,true ,true );
				cmbOutlineWidth.SelectedIndexChanged	 	+= new System.EventHandler(doControlChange);
				cmbOutlineWidth.CustomEvent	 	+= new DRAROVEL_ComboBoxHelperCustomEvent(O9Ys);
				gpbOutline.ResumeLayout(false);
				// Final height of this group is what `createPositionGroup` stacks against.
				top 	=  top + cmbOutlineWidth.Height 	+ self.B9Yw (16);
				gpbOutline.Height	                           	= top;
			}

		// MIX5
		internal void createPositionGroup (){
			// Builds the position group: alignment and rotation combos, a 3×3 grid of toggle
			// buttons with a field picker beside it, a flow checkbox, and a hidden overlay
			// covering the grid. Must run after `createOutlineGroup`.
			var self = this;
			int top;
			RightToLeft rtl = G9vN.RightToLeft;
			gpbPosition		                           	= new GroupBox ();
			Panel.Controls.Add(gpbPosition);
			// Stacks under the outline group; `init` then places `chkShowLegend` under this
			// group's final height.
			gpbPosition.Top	                           	= gpbOutline.Top +gpbOutline.Height + self.B9Yw (8);
			gpbPosition.Height	                           	= self.B9Yw (512);
			PlaceControl (rtl, null, gpbPosition, self.B9Yw (8),self.B9Yw (380));
			if (rtl == RightToLeft.Yes ){
				gpbPosition.Anchor	                           	= AnchorStyles.Right | AnchorStyles.Top ;}
			else{
				gpbPosition.Anchor	                           	= AnchorStyles.Left | AnchorStyles.Top ;}
			gpbPosition.Text	                          	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_POSITION );
			lblAlignment	                            	= new Label ();
			lblRotation		                               	= new Label ();
			lblPosition		                               	= new Label ();
			cmbAlignment	                             	= new ComboBox ();
			cmbRotation	                             	= new DRAROVEL_RotationComboBox ();
			btnUpLeft 		                            = new MXF();
			btnUpCenter 		                            = new MXF();
			btnUpRight 		                            = new MXF();
			btnPositionField	                          	= new DRAROVEL_FieldButton ();
			chkFlow	                         	= new CheckBox ();
			btnMiddleLeft 		                            = new MXF();
			btnMiddleCenter 		                            = new MXF();
			btnMiddleRight 		                            = new MXF();
			btnDownLeft 		                            = new MXF();
			btnDownCenter 		                            = new MXF();
			btnDownRight 		                            = new MXF();
			fldPosition		                            = new LabelFieldPanel ();
			gpbPosition.SuspendLayout();
				gpbPosition.Controls.Add(lblAlignment);
				gpbPosition.Controls.Add(lblRotation);
				gpbPosition.Controls.Add(lblPosition);
				gpbPosition.Controls.Add(cmbAlignment);
				gpbPosition.Controls.Add(cmbRotation);
				gpbPosition.Controls.Add(btnUpLeft);
				gpbPosition.Controls.Add(btnUpCenter);
				gpbPosition.Controls.Add(btnUpRight);
				gpbPosition.Controls.Add(btnPositionField);
				gpbPosition.Controls.Add(chkFlow);
				gpbPosition.Controls.Add(btnMiddleLeft);
				gpbPosition.Controls.Add(btnMiddleCenter);
				gpbPosition.Controls.Add(btnMiddleRight);
				gpbPosition.Controls.Add(btnDownLeft);
				gpbPosition.Controls.Add(btnDownCenter);
				gpbPosition.Controls.Add(btnDownRight);
				gpbPosition.Controls.Add(fldPosition);
				top	                             	= self.B9Yw (24);
				lblAlignment.Top	                        	= top;
				lblAlignment.Text	                     	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ALIGNMENT );
				lblAlignment.Size	                    	= lblAlignment.PreferredSize ;
				PlaceControl (rtl, null, lblAlignment, self.B9Yw (16),lblAlignment.Width);
				lblRotation.Top	                           	= top;
				lblRotation.Text	                           	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LABELROTATE );
				lblRotation.Size	                          	= lblRotation.PreferredSize ;
				PlaceControl (rtl, null, lblRotation, self.B9Yw (136),lblRotation.Width);
				lblPosition.Top	                           	= top;
				lblPosition.Text	                           	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_POSITION );
				lblPosition.Size	                          	= lblPosition.PreferredSize ;
				PlaceControl (rtl, null, lblPosition, self.B9Yw (256),lblPosition.Width);
				top 	=  top + lblAlignment.Height 	+ self.B9Yw (2);
				cmbAlignment.Top	                     	= top;
				PlaceControl (rtl, null, cmbAlignment, self.B9Yw (16),self.B9Yw (107));
					// `DropDownList` stops free typing, so `SelectedIndex` is always one of the
					// five items or -1.
					cmbAlignment.DropDownStyle	      	= ComboBoxStyle.DropDownList  ;
					cmbAlignment.BeginUpdate();
						// Items are added in the order whose indexes 0–4 `Read`, `Write` and
						// `alignmentChange` rely on; inserting or reordering items changes what
						// every index means.
						cmbAlignment.Items.Add(_rsrcna(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SINGLELINE));
						cmbAlignment.Items.Add(_rsrcna(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LEFTJUSTIFY));
						cmbAlignment.Items.Add(_rsrcna(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_CENTER));
						cmbAlignment.Items.Add(_rsrcna(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_RIGHTJUSTIFY));
						cmbAlignment.Items.Add(_rsrcna(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FOLLOW));
					cmbAlignment.EndUpdate();
				// Defaults to index 1, LeftJustify, until `Read` loads the model value.
				cmbAlignment.SelectedIndex	           	= 1;
				// This handler is attached after the default is set, so the initial selection does
				// not notify the model.
				cmbAlignment.SelectedIndexChanged	 	+= new System.EventHandler(doAlignmentChange);
				cmbAlignment.TabIndex	                     	= 0;
				cmbRotation.Top	                       	= top;
				PlaceControl (rtl, null, cmbRotation, self.B9Yw (136),self.B9Yw (107));
				cmbRotation.Fill  (true );
				cmbRotation.SelectedIndexChanged	 	+= new System.EventHandler(doControlChange);
				cmbRotation.CustomEvent	 	+= new DRAROVEL_ComboBoxHelperCustomEvent(J9Ye);
				cmbRotation.TabIndex	                     	= 1;
				btnUpLeft.Top	                       	= top;
				// The grid's left edge depends on direction. Left-to-right starts it at column
				// 256. Right-to-left puts its right edge at 16+107, the right end of the first
				// column control, and steps back three 23-unit cells; with `B9Yw` returning its
				// input that is 123-69 = 54.
				if (rtl == RightToLeft.Yes)
				{
				btnUpLeft.Left	                       	= self.B9Yw (16) + self.B9Yw (107) - 3 * self.B9Yw (23);
				}else{
				btnUpLeft.Left	                       	= self.B9Yw (256);}
				btnUpLeft.Width	                      	= self.B9Yw (23);
				btnUpLeft.Height	                     	= self.B9Yw (23);
				btnUpLeft.Click	 	+= new System.EventHandler(doPositionClick);
				btnUpCenter.Top	                         	= top;
				// Each cell is placed directly after the previous one, so the three cells of a row
				// touch with no gaps.
				btnUpCenter.Left	                        	= btnUpLeft.Left+btnUpLeft.Width;
				btnUpCenter.Width	                       	= self.B9Yw (23);
				btnUpCenter.Height	                      	= self.B9Yw (23);
				btnUpCenter.Click	 	+= new System.EventHandler(doPositionClick);
				btnUpRight.Top	                         	= top;
				btnUpRight.Left	                        	= btnUpCenter.Left+btnUpCenter.Width;
				btnUpRight.Width	                       	= self.B9Yw (23);
				btnUpRight.Height	                      	= self.B9Yw (23);
				btnUpRight.Click	 	+= new System.EventHandler(doPositionClick);
				btnPositionField.Top	                       	= top;
				if (rtl == RightToLeft.Yes)
				{
				// In right-to-left layout the field button sits left of the grid; otherwise it
				// sits right of the top row.
				btnPositionField.Left	                       	= btnUpLeft.Left - btnPositionField.Width;
				}else{
				btnPositionField.Left	                       	= btnUpRight.Left+btnUpRight.Width;}
				// Made square by copying its height into its width.
				btnPositionField.Width	                      	= btnPositionField.Height;
				btnPositionField.FieldsList.Assign(G9vN.v9X0.FieldNamesEx);
				// An empty first entry lets the user pick "no field", which makes `Write` fall
				// back to the grid flags.
				btnPositionField.FieldsList.Insert (0, "");
				// Reacts on `CommitClick`, when a field choice is confirmed, rather than on every
				// hover or change.
				btnPositionField.CommitClick	 	+= new System.EventHandler(doPositionExChange);
				// No gap is added between grid rows, so the nine buttons form a tight block.
				top	 	= top	+ btnUpLeft.Height;

				chkFlow.Top	                     	= top;
				chkFlow.Text	                      	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FLOW );
				chkFlow.Size	                     	= chkFlow.PreferredSize ;
				// Flow shares the middle grid row but sits in the left column area, 182 units
				// wide.
				PlaceControl (rtl, null, chkFlow, self.B9Yw (16),self.B9Yw (182));
				btnMiddleLeft.Top	                         	= top;
				// Lower rows reuse the top-left button's `Left`, so all three rows line up in
				// either direction.
				btnMiddleLeft.Left	                        	= btnUpLeft.Left;
				btnMiddleLeft.Width	                       	= self.B9Yw (23);
				btnMiddleLeft.Height	                      	= self.B9Yw (23);
				btnMiddleLeft.Click	 	+= new System.EventHandler(doPositionClick);
				btnMiddleCenter.Top	                         	= top;
				btnMiddleCenter.Left	                        	= btnMiddleLeft.Left+btnMiddleLeft.Width;
				btnMiddleCenter.Width	                       	= self.B9Yw (23);
				btnMiddleCenter.Height	                      	= self.B9Yw (23);
				btnMiddleCenter.Click	 	+= new System.EventHandler(doPositionClick);
				btnMiddleRight.Top	                         	= top;
				btnMiddleRight.Left	                        	= btnMiddleCenter.Left+btnMiddleCenter.Width;
				btnMiddleRight.Width	                       	= self.B9Yw (23);
				btnMiddleRight.Height	                      	= self.B9Yw (23);
				btnMiddleRight.Click	 	+= new System.EventHandler(doPositionClick);
				top	 	= top	+ btnMiddleLeft.Height;

				btnDownLeft.Top	                         	= top;
				btnDownLeft.Left	                        	= btnUpLeft.Left;
				btnDownLeft.Width	                       	= self.B9Yw (23);
				btnDownLeft.Height	                      	= self.B9Yw (23);
				btnDownLeft.Click	 	+= new System.EventHandler(doPositionClick);
				btnDownCenter.Top	                         	= top;
				btnDownCenter.Left	                        	= btnDownLeft.Left+btnDownLeft.Width;
				btnDownCenter.Width	                       	= self.B9Yw (23);
				btnDownCenter.Height	                      	= self.B9Yw (23);
				btnDownCenter.Click	 	+= new System.EventHandler(doPositionClick);
				btnDownRight.Top	                         	= top;
				btnDownRight.Left	                        	= btnDownCenter.Left+btnDownCenter.Width;
				btnDownRight.Width	                       	= self.B9Yw (23);
				btnDownRight.Height	                      	= self.B9Yw (23);
				btnDownRight.Click	 	+= new System.EventHandler(doPositionClick);
				// Explicit tab order runs across the grid row by row, then the field button and
				// flow checkbox, following the alignment and rotation combos (0 and 1).
				btnUpLeft.TabIndex	                     = 2;
				btnUpCenter.TabIndex	                     = 3;
				btnUpRight.TabIndex	                     = 4;
				btnMiddleLeft.TabIndex	                     = 5;
				btnMiddleCenter.TabIndex	                     = 6;
				btnMiddleRight.TabIndex	                     = 7;
				btnDownLeft.TabIndex	                     = 8;
				btnDownCenter.TabIndex	                     = 9;
				btnDownRight.TabIndex	                     = 10;
				btnPositionField.TabIndex	                     	= 11;
				chkFlow.TabIndex	                     	= 12;

				// The overlay takes the grid's exact rectangle: width and height are the
				// bottom-right cell's far edges minus the top-left cell's near edges, three
				// 23-unit cells each way (69 by 69 if `B9Yw` returned its input).
				fldPosition.Left	                       	= btnUpLeft.Left;
				fldPosition.Top	                       	= btnUpLeft.Top;
				fldPosition.Width	                      	= btnDownRight.Left + btnDownRight.Width- btnUpLeft.Left;
				fldPosition.Height	                     	= btnDownRight.Top + btnDownRight.Height- btnUpLeft.Top;
				fldPosition.Visible	                  	= false;

				gpbPosition.ResumeLayout(false);
				// Height ends after the bottom grid row plus a margin; `init` relies on it to
				// place `chkShowLegend`.
				gpbPosition.Height	                           	= top + btnDownRight.Height + self.B9Yw (16);
			}

		// __init__
		/// <summary>
		///   Build the panel and attach it to the MVC model.
		/// </summary>
		protected internal override void init (){
			// Runs once to construct the page. The model must be attached before any group is
			// built, because control setup subscribes handlers that forward to `mvc`.
			var self = this;
			base.init ();
			// Sets the page title from the label resource string.
			S9Y4(_rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_LABEL ));
			mvc = G9vN.v9X0.Label;
			// Registers this panel to receive model notifications; `doCallback` is the single
			// entry point for them.
			mvc.Callback = new DRAROVEL_ControlLegendCallbackEvent(doCallback);
			// Order matters: value, then font, label, outline and position, because each later
			// group reads the previous group's `Top` and `Height` to stack beneath it.
			self.createValueGroup();
			self.createFontGroup();
			self.createLabelGroup();
			self.createOutlineGroup();
			self.createPositionGroup();

			RightToLeft rtl = G9vN.RightToLeft;
			// Created outside any group, directly on `Panel`, under the position group with the
			// same 8-unit gap the groups use.
			chkShowLegend	                      	= new CheckBox ();
			Panel.Controls.Add(chkShowLegend);
			chkShowLegend.Top	                        = gpbPosition.Top +gpbPosition.Height + self.B9Yw (8);
			chkShowLegend.Text	                     	= _rsrc(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND );
			chkShowLegend.Size	                    	= chkShowLegend.PreferredSize ;
			PlaceControl (rtl, null, chkShowLegend, self.B9Yw (16),self.B9Yw (182));
			if (rtl == RightToLeft.Yes){
				chkShowLegend.Anchor	                     = AnchorStyles.Right | AnchorStyles.Top ;}
			else{
				chkShowLegend.Anchor	                     = AnchorStyles.Left | AnchorStyles.Top ;}
		}

		// MIX9
		/// <summary>
		///   Fill serializable object with data from viewer.
		/// </summary>
		public override void Read (){
			// Out-parameters for `SplitParamAsText`: source kind, field name and position text.
			string ovarfield = null, ovarpos = null, ovarsource = null;

			var self = this;
			// `R9Yx` and `f9YM` bracket the whole load in try/finally, so `f9YM` runs even when an
			// assignment in between throws.
			self.R9Yx();
			try
			{
				cmbValue.Value	         	= mvc.ParamsLabel.Value ;
				chkVisible.Checked	     	= mvc.ParamsLabel.Visible ;
				chkShowLegend.Checked	     	= mvc.ParamsLabel.ShowLegend ;
				chkAllocator.Checked	  	= mvc.ParamsLabel.Allocator ;
				// Inverted on purpose: the checkbox means avoid duplicates, the model flag means
				// allow them.
				chkDuplicates.Checked	 	= !mvc.ParamsLabel.Duplicates ;
				cmbFontName.Value	          	= mvc.ParamsLabel.FontName ;
				cmbFontSize.Value	         	= mvc.ParamsLabel.FontSizeAsText ;
				cmbFontColor.Value	          	= mvc.ParamsLabel.FontColorAsText ;
				// Each style checkbox is on when its flag is set in the combined `FontStyle`
				// value; e.g. Bold|Italic checks exactly those two.
				chkBold.Checked 	= ( DRAROVEL_FontStyle.Bold & mvc.ParamsLabel.FontStyle ) != 0 ;
				chkItalic.Checked 		= ( DRAROVEL_FontStyle.Italic & mvc.ParamsLabel.FontStyle ) != 0 ;
				chkUnderline.Checked 	= ( DRAROVEL_FontStyle.Underline & mvc.ParamsLabel.FontStyle ) != 0 ;
				chkStrikeout.Checked 	= ( DRAROVEL_FontStyle.StrikeOut & mvc.ParamsLabel.FontStyle ) != 0 ;
				// Shadow is not stored on its own; it is taken to be on when the label pattern is
				// `Clear`.
				chkShadow.Checked	= mvc.ParamsLabel.Pattern == DRAROVEL_BrushStyle.Clear ;
				cmbColor.Value	          	= mvc.ParamsLabel.ColorAsText ;
				cmbPattern.Value	          	= mvc.ParamsLabel.PatternAsText ;
				cmbShield.Value	          	= mvc.ParamsLabel.ShieldAsText ;
				cmbWidth.Value	              	= mvc.ParamsLabel.WidthAsText ;
				cmbHeight.Value	          	= mvc.ParamsLabel.HeightAsText ;
				cmbOutlineStyle.Value	          	= mvc.ParamsLabel.OutlineStyleAsText ;
				cmbOutlineWidth.Value	          	= mvc.ParamsLabel.OutlineWidthAsText ;
				cmbOutlineColor.Value	          	= mvc.ParamsLabel.OutlineColorAsText ;
				cmbOutlinePattern.Value	          	= mvc.ParamsLabel.OutlinePatternAsText ;
				cmbSmartSize.Value	          	= mvc.ParamsLabel.SmartSizeAsText ;

				// Maps the model alignment to the combo index in the fixed item order 0–4. Any
				// other value leaves the current selection as it is.
				switch (mvc.ParamsLabel.Alignment)
				{
					case DRAROVEL_LabelAlignment.Single:
							cmbAlignment.SelectedIndex	    	= 0;
							break;
					case DRAROVEL_LabelAlignment.LeftJustify:
							cmbAlignment.SelectedIndex	    	= 1;
							break;
			   	case DRAROVEL_LabelAlignment.Center:
							cmbAlignment.SelectedIndex	    	= 2;
							break;
			   	case DRAROVEL_LabelAlignment.RightJustify:
							cmbAlignment.SelectedIndex	    	= 3;
							break;
			   	case DRAROVEL_LabelAlignment.Follow:
							cmbAlignment.SelectedIndex	    	= 4;
							break;
            default:
               {
               }
               break;
        }

				cmbRotation.Value	        	= mvc.ParamsLabel.RotateAsText ;

				// Position is handled as an integer bitmask: 1024 is the flow flag, and bits 2
				// through 512 below map in order to the nine grid cells, top-left to bottom-right.
				chkFlow.Checked 	= 0 != ((int)mvc.ParamsLabel.Position & 1024 ) ;
				// Only sets "X" on buttons whose bit is set; buttons whose bit is clear keep
				// whatever text they already have.
				if ( ( (int)mvc.ParamsLabel.Position & 2 ) != 0 )
					btnUpLeft.Text	= new string( 'X' ,1);
				if ( ( (int)mvc.ParamsLabel.Position & 4 ) != 0 )
					btnUpCenter.Text	= new string( 'X' ,1);
				if ( ( (int)mvc.ParamsLabel.Position & 8 ) != 0 )
					btnUpRight.Text	= new string( 'X' ,1);
				if ( ( (int)mvc.ParamsLabel.Position & 16 ) != 0 )
					btnMiddleLeft.Text	= new string( 'X' ,1);
				if ( ( (int)mvc.ParamsLabel.Position & 32 ) != 0 )
					btnMiddleCenter.Text	= new string( 'X' ,1);
				if ( ( (int)mvc.ParamsLabel.Position & 64 ) != 0 )
					btnMiddleRight.Text	= new string( 'X' ,1);
				if ( ( (int)mvc.ParamsLabel.Position & 128 ) != 0 )
					btnDownLeft.Text	= new string( 'X' ,1);
				if ( ( (int)mvc.ParamsLabel.Position & 256 ) != 0 )
					btnDownCenter.Text	= new string( 'X' ,1);
				if ( ( (int)mvc.ParamsLabel.Position & 512 ) != 0 )
					btnDownRight.Text	= new string( 'X' ,1);

				// Splits the stored position text into its parts; only a FIELD source is reflected
				// in the UI, by copying the field name into both the picker and the overlay.
				LorlaRel.NDK.__Global.SplitParamAsText(mvc.ParamsLabel.PositionAsText, ref ovarsource, ref ovarfield, ref ovarpos);
				if ( ovarsource =="FIELD" )
				{
					fldPosition.Field	          	= ovarfield;
					btnPositionField.Field	     	= ovarfield;
				}

				// These model calls run only after every control has been loaded, so the model
				// sees the complete loaded state.
				mvc.DoUpdateBitmap();
				mvc.DoUpdateOBitmap();
				mvc.DoFieldChange();
			}
			finally
			{
				self.f9YM();
			}
		}

		// MIX10
		/// <summary>
		///   Fill viewer with a serialized parameters.
		/// </summary>
		public override void Write (){
			// Both are built up from their empty defaults with OR, so any flag not re-added from
			// the UI is dropped on write.
			DRAROVEL_LabelPosition ovarpos	= default(DRAROVEL_LabelPosition);
			DRAROVEL_FontStyle fstyle   = default(DRAROVEL_FontStyle);

			// Copies controls into the model in roughly the reverse of `Read`; every `AsText`
			// property receives the combo's `Value` text unchanged.
			mvc.ParamsLabel.Value	 = cmbValue.Value ;
			mvc.ParamsLabel.Visible 	 = chkVisible.Checked ;
			mvc.ParamsLabel.ShowLegend 	 = chkShowLegend.Checked ;
			mvc.ParamsLabel.Allocator 	 = chkAllocator.Checked ;
			// Negated back to the model's sense, matching the inversion in `Read`.
			mvc.ParamsLabel.Duplicates 	 = !chkDuplicates.Checked ;

			mvc.ParamsLabel.FontColorAsText = cmbFontColor.Value ;
			mvc.ParamsLabel.FontName 	 = cmbFontName.Value ;
			mvc.ParamsLabel.FontSizeAsText 	 = cmbFontSize.Value ;
			// Rebuilds the style from the four checkboxes only; shadow is not a font-style flag
			// and is not included.
			if ( chkBold.Checked )
				fstyle |= DRAROVEL_FontStyle.Bold ;
			if ( chkItalic.Checked )
				fstyle |= DRAROVEL_FontStyle.Italic ;
			if ( chkUnderline.Checked )
				fstyle |= DRAROVEL_FontStyle.Underline ;
			if ( chkStrikeout.Checked )
				fstyle |= DRAROVEL_FontStyle.StrikeOut ;
			mvc.ParamsLabel.FontStyle 	 = fstyle ;

			mvc.ParamsLabel.ColorAsText 	 = cmbColor.Value ;
			mvc.ParamsLabel.PatternAsText 	 = cmbPattern.Value ;
			mvc.ParamsLabel.ShieldAsText 	 = cmbShield.Value ;
			mvc.ParamsLabel.WidthAsText 	 	 = cmbWidth.Value ;
			mvc.ParamsLabel.HeightAsText 	 = cmbHeight.Value ;
			mvc.ParamsLabel.OutlineStyleAsText 	 = cmbOutlineStyle.Value ;
			mvc.ParamsLabel.OutlineWidthAsText 	 = cmbOutlineWidth.Value ;
			mvc.ParamsLabel.OutlineColorAsText 	 = cmbOutlineColor.Value ;
			mvc.ParamsLabel.OutlinePatternAsText 	 = cmbOutlinePattern.Value ;
			mvc.ParamsLabel.SmartSizeAsText 	 = cmbSmartSize.Value ;

			// A cell counts as selected only when its text is exactly "X", the mark set by `Read`
			// and `doPositionClick`.
			if ( btnUpLeft.Text == new string( 'X' ,1) )
				ovarpos |= DRAROVEL_LabelPosition.UpLeft ;
			if ( btnUpCenter.Text == new string( 'X' ,1) )
				ovarpos |= DRAROVEL_LabelPosition.UpCenter ;
			if ( btnUpRight.Text == new string( 'X' ,1) )
				ovarpos |= DRAROVEL_LabelPosition.UpRight ;
			if ( btnMiddleLeft.Text == new string( 'X' ,1) )
				ovarpos |= DRAROVEL_LabelPosition.MiddleLeft ;
			if ( btnMiddleCenter.Text == new string( 'X' ,1) )
				ovarpos |= DRAROVEL_LabelPosition.MiddleCenter ;
			if ( btnMiddleRight.Text == new string( 'X' ,1) )
				ovarpos |= DRAROVEL_LabelPosition.MiddleRight ;
			if ( btnDownLeft.Text == new string( 'X' ,1) )
				ovarpos |= DRAROVEL_LabelPosition.DownLeft ;
			if ( btnDownCenter.Text == new string( 'X' ,1) )
				ovarpos |= DRAROVEL_LabelPosition.DownCenter ;
			if ( btnDownRight.Text == new string( 'X' ,1) )
				ovarpos |= DRAROVEL_LabelPosition.DownRight ;
			if ( chkFlow.Checked )
				ovarpos |= DRAROVEL_LabelPosition.Flow ;

			// A chosen field wins: when `btnPositionField.Field` is non-empty the grid flags and
			// flow are ignored and a FIELD parameter is stored; otherwise the collected flags are
			// stored as a STOCK parameter.
			if ( !LorlaRel.RTL.__Global.IsStringEmpty( btnPositionField.Field ) )
				mvc.ParamsLabel.PositionAsText = LorlaRel.NDK.__Global.ConstructParamAsText("FIELD", btnPositionField.Field,"");
			else
				mvc.ParamsLabel.PositionAsText = LorlaRel.NDK.__Global.ConstructParamAsText("STOCK",LorlaRel.NDK.__Global.ConstructParamPosition(ovarpos),"");

			// Index-to-alignment mapping mirrors `Read`. With index -1 (no selection) the model
			// alignment is left unchanged; e.g. index 2 stores Center.
			switch (cmbAlignment.SelectedIndex)
			{
				case 0 :
							mvc.ParamsLabel.Alignment = DRAROVEL_LabelAlignment.Single ;
							break;
				case 1 :
							mvc.ParamsLabel.Alignment = DRAROVEL_LabelAlignment.LeftJustify ;
							break;
		   	case 2 :
							mvc.ParamsLabel.Alignment = DRAROVEL_LabelAlignment.Center ;
							break;
		   	case 3 :
							mvc.ParamsLabel.Alignment = DRAROVEL_LabelAlignment.RightJustify ;
							break;
		   	case 4 :
							mvc.ParamsLabel.Alignment = DRAROVEL_LabelAlignment.Follow ;
							break;
            default:
               {
               }
               break;
        }
			mvc.ParamsLabel.RotateAsText 	 = cmbRotation.Value ;
		}

		// MIX11
		/// <summary>
		///   Reactivate after deactivation.
		/// </summary>
		public void Reactivate (){
				// Guarded because `cmbFontName` only exists after `init`; clearing the selection
				// length removes highlighted text in the font name box.
				if ( cmbFontName != null )
					cmbFontName.SelectionLength	     	= 0;
		}

		// MIX12
		/// <summary>
		///   This function should be called always just before a map display.
		/// </summary>
		/// <param name="viewer">
		///   viewer
		/// </param>
		public override void PreparePreview (LorlaRel.NDK.IGIS_Viewer viewer){
			// Passes the viewer straight to the model.
			mvc.PreparePreview(viewer);
		}

		// MIX13
		/// <summary>
		///   This function should be called always when some preview change
		///   occurs.
		/// </summary>
		public override void UpdatePreview (){
			// Refreshes the preview viewer from the current model settings; it is called from
			// `doCallback` after `Write`.
			DRAROVEL_Layer    lyr = null;
			DRAROVEL_ParamsSectionVector lv = null;

			// The control is disabled first, so an empty preview viewer leaves it disabled when
			// the method returns early.
			G9vN.A9Yk.Enabled = false;

			if ( G9vN.w9YN.IsEmpty )
				return;

			G9vN.A9Yk.Enabled = true;
			// Only the first layer of the preview viewer is used, and it is expected to be a
			// `DRAROVEL_Layer` with vector section parameters.
			lyr = G9vN.w9YN.Items[0] as DRAROVEL_Layer ;
			lv  = lyr.Params as DRAROVEL_ParamsSectionVector;

			// The model writes its settings into the layer section first; everything below
			// overrides parts of that result for preview drawing.
			mvc.SectionWrite(lv);

			// Hides the marker and forces a single centered, non-avoiding label so the sample
			// label is drawn in the middle of the preview.
			lv.Marker.Size 	      = 0;
			lv.Labels.Position 	      = DRAROVEL_LabelPosition.MiddleCenter ;
			lv.Labels.Allocator 	      = false ;
			lv.Labels.Value           = lv.Labels.Value;
			// Real label text is swapped for fixed sample text whenever a value or field is set:
			// "66" when a shield is present, otherwise two lines joined by a `<BR>` break.
			if ( !LorlaRel.RTL.__Global.IsStringEmpty( lv.Labels.Value ) || !LorlaRel.RTL.__Global.IsStringEmpty( lv.Labels.Field ) )
				if ( lv.Labels.Shield != null )
					lv.Labels.Value = "66";
				else
					lv.Labels.Value = "Lorem<BR>ipsum dolor";

			// Follow alignment gets a 45° rotation (converted to radians) so the effect is visible
			// in the preview.
			if ( lv.Labels.Alignment == DRAROVEL_LabelAlignment.Follow )
				lv.Labels.Rotate    = LorlaRel.RTL.__Global.DegToRad(45);

			// Clears chart rendering, chart values and the query so nothing but the sample label
			// appears and no feature is filtered out.
			lv.Render.Chart 	      = "";
			lv.Chart.Values 	      = "";
			lv.Query 	      = "";

			// Zoom and scale limits are opened to 0 and 1.7e308 so the label draws at whatever
			// scale the preview uses.
			lyr.Params.MinZoom = 0;
			lyr.Params.MaxZoom = 1.7e308;
			lyr.Params.MinScale = 0;
			lyr.Params.MaxScale = 1.7e308;

			// Colors, sizes and rotation are passed through the normalize helpers together with
			// their text forms, after the overrides above.
			lv.Labels.FontColor = LorlaRel.NDK.WinForms.__Global.normalize_color(
																	lv.Labels.FontColor,
																	lv.Labels.FontColorAsText
																	);
			lv.Labels.Color = LorlaRel.NDK.WinForms.__Global.normalize_color(
																	lv.Labels.Color,
																	lv.Labels.ColorAsText
																	);
			lv.Labels.OutlineColor = LorlaRel.NDK.WinForms.__Global.normalize_color(
																	lv.Labels.OutlineColor,
																	lv.Labels.OutlineColorAsText
																	);
			// Outline width and font size are normalized against the preview viewer, with 180 and
			// 480 given as the last argument respectively.
			lv.Labels.OutlineWidth = LorlaRel.NDK.WinForms.__Global.normalize_size (
																	G9vN.w9YN as IGIS_Viewer,
																	lv.Labels.OutlineWidth,
																	lv.Labels.OutlineWidthAsText,
																	180
																	);
			lv.Labels.FontSize = LorlaRel.NDK.WinForms.__Global.normalize_size (
																	G9vN.w9YN as IGIS_Viewer,
																	lv.Labels.FontSize,
																	lv.Labels.FontSizeAsText,
																	480
																	);
			// Runs after the Follow override, so a forced 45° rotation is also passed through
			// `normalize_angle`.
			lv.Labels.Rotate = LorlaRel.NDK.WinForms.__Global.normalize_angle (
																	lv.Labels.Rotate,
																	lv.Labels.RotateAsText
																	);
		}

		// MXCX
		internal void doPositionClick (object sender, System.EventArgs e){
			// Shared by all nine grid buttons; the sender identifies which cell to toggle.
			var btn		  = sender as MXF;
		    // Toggles the cell: empty becomes "X", any other text becomes empty. `Write` reads
		    // this text as the cell's state.
		    if (LorlaRel.RTL.__Global.IsStringEmpty(btn.Text))
		      btn.Text	= new string( 'X' ,1);
		    else
		      btn.Text	= "";
		}

		// MXMX
		protected internal void   doCallback(object sender, DRAROVEL_ControlLegendCallbackEventArgs e){
			// Single receiver for model notifications. Unless `J9YB()` returns true, the controls
			// are written to the model and the preview is refreshed before the code-specific UI
			// update runs.
			var self = this;
			if (!self.J9YB())
			{
				Write();
				UpdatePreview();
			}

		   // Codes are fixed integers matched with the model; unknown codes do nothing after the
		   // write and preview step.
		   switch (e.Code)
		   {
		   		case  10 /* ShowFieldChange */ :
		   					this.showFieldChange ();
		   					break;
		   		case  70 /* LegendChange */ :
		   					this.legendChange ();
		   					break;
		   		case  80 /* PositionExNotify */ :
		   					this.positionExNotify ();
		   					break;
		   		case  82 /* AlignmentChange */ :
		   					this.alignmentChange ();
		   					break;
		   		case  100 /* UpdateBitmap */ :
		   					this.updateBitmap ();
		   					break;
		   		case  120 /* UpdateOBitmap */ :
		   					this.updateOBitmap ();
		   					break;
		   		// Shadow changes reuse the outline-bitmap update, and shield changes (160) reuse
		   		// the label-bitmap update.
		   		case  150 /* ShadowChange */ :
		   					this.updateOBitmap ();
		   					break;
		   		case  160 /* ShieldChange */ :
		   					this.updateBitmap ();
		   					break;
		   		case  170 /* DisableShadow */ :
		   					this.disableShadow ();
		   					break;
               default:
                  {
                  }
                  break;
           }
		}

		// MXMX1
		protected internal void doFieldChange (object sender, EventArgs e){
			// Each handler below forwards one control event to the matching model method; the
			// model then reports back through `doCallback`.
			mvc.DoFieldChange();
		}

		// MXMX2
		protected internal void doSmartSizeFieldChange (object sender, EventArgs e){
			// Attached to `cmbSmartSize` before `doControlChange`, so this notification runs
			// first.
			mvc.DoSmartSizeFieldChange();
		}

		// MXMX3
		protected internal void doPositionExChange (object sender, EventArgs e){
			mvc.DoPositionExNotify();
		}

		// MXMX4
		protected internal void doAlignmentChange (object sender, EventArgs e){
			mvc.DoAlignmentChange();
		}

		// MXMX5
		protected internal void doControlChange (object sender, EventArgs e){
			// Generic change path shared by most combos and checkboxes; `disableShadow` also calls
			// it directly after setting the pattern.
			mvc.DoControlChange();
		}

		// MXMX6
		protected internal void doShadowChange (object sender, EventArgs e){
			// Raised by the shadow checkbox click.
			mvc.DoShadowChange();
		}

		// MXMX7
		protected internal void doOPatternChange (object sender, EventArgs e){
			mvc.DoOPatternChange();
		}

		// MXMX8
		protected internal void doPatternChange (object sender, EventArgs e){
			mvc.DoPatternChange();
		}

		// MXMX9
		protected internal void doShieldChange (object sender, EventArgs e){
			mvc.DoShieldChange();
		}

		/// <summary>
		/// Passes the owning legend form to the base class, then makes the two calls in its body;
		/// the controls are built later, in `init`.
		/// </summary>
		public LegendLabelPanel (LorlaRel.NDK.WinForms.DRAROVEL_ControlLegendForm form)
		  : base(form)
		{ dz.M7xdy9o0nyDgeRAAAy(); gSk.t6mT(); }

		internal void    updateDependencies (){
			// Re-runs the model notifications for smart size, position field and alignment, so the
			// controls that depend on them are re-evaluated after the enabled state changes.
			mvc.DoSmartSizeFieldChange();
			mvc.DoPositionExNotify();
			mvc.DoAlignmentChange();
		}

		internal void showFieldChange (){
			var self = this;
			int top;
			// `top` is reused here as the text length; null and empty values both give 0.
			if ( cmbValue.Value == null )
				top	= 0;
			else
				top	= cmbValue.Value.Length;

			// E.g. value "NAME" gives length 4 and `lb` true, enabling everything; null or empty
			// disables the option checkboxes and all four groups.
			bool  lb = top != 0;

			chkVisible.Enabled	 = lb ;
			chkShowLegend.Enabled	 = lb ;
			chkAllocator.Enabled		 = lb ;
			chkDuplicates.Enabled		 = lb ;
			// Groups are switched through `local_SetEnabledOnControl`, not by setting `Enabled`
			// directly on each child.
			LorlaRel.NDK.WinForms.__Global.local_SetEnabledOnControl( gpbFont, lb);
			LorlaRel.NDK.WinForms.__Global.local_SetEnabledOnControl( gpbLabel , lb);
			LorlaRel.NDK.WinForms.__Global.local_SetEnabledOnControl( gpbOutline, lb);
			LorlaRel.NDK.WinForms.__Global.local_SetEnabledOnControl( gpbPosition, lb);
			// Runs after the groups are enabled or disabled, so `alignmentChange` sees the new
			// `gpbPosition.Enabled` value.
			self.updateDependencies();
		}

		/// <summary>
		/// Dispatched for code 70; the body performs no action.
		/// </summary>
		internal void legendChange (){
		}

		internal void positionExNotify (){
			// With no position field, the grid is shown and the overlay hidden. With a field, the
			// grid is hidden and the overlay shows "Field:" followed by the field name in the same
			// rectangle.
			if ( LorlaRel.RTL.__Global.IsStringEmpty(btnPositionField.Field) )
			{
				fldPosition.Visible 		 = false;
				btnUpLeft.Visible 		 = true;
				btnUpCenter.Visible 		 = true;
				btnUpRight.Visible 		 = true;
				btnMiddleLeft.Visible 		 = true;
				btnMiddleCenter.Visible 		 = true;
				btnMiddleRight.Visible 		 = true;
				btnDownLeft.Visible 		 = true;
				btnDownCenter.Visible 		 = true;
				btnDownRight.Visible 		 = true;
			}
			else
			{
				btnUpLeft.Visible 		 = false;
				btnUpCenter.Visible 		 = false;
				btnUpRight.Visible 		 = false;
				btnMiddleLeft.Visible 		 = false;
				btnMiddleCenter.Visible 		 = false;
				btnMiddleRight.Visible 		 = false;
				btnDownLeft.Visible 		 = false;
				btnDownCenter.Visible 		 = false;
				btnDownRight.Visible 		 = false;
				// Text shown on the overlay, e.g. field "DIR" shows as "Field:DIR".
				fldPosition.Field                   = "Field:" + btnPositionField.Field;
				fldPosition.Visible		          = true;
			};
		}

		internal void alignmentChange (){
			bool  lb;
			// Leaves position controls untouched while the whole group is disabled, so it does not
			// re-enable them inside a disabled group.
			if ( gpbPosition.Enabled == false )
				return;

			// Follow alignment (index 4) disables manual placement; any other index, including -1,
			// enables the field button and the grid buttons set below.
			lb = cmbAlignment.SelectedIndex != 4 ;
			btnPositionField.Enabled  = lb ;
			btnUpLeft.Enabled  = lb ;
			btnUpCenter.Enabled  = lb ;
			btnUpRight.Enabled  = lb ;
			btnMiddleLeft.Enabled  = lb ;
			btnMiddleRight.Enabled  = lb ;
			btnDownLeft.Enabled  = lb ;
			btnDownCenter.Enabled  = lb ;
			btnDownRight.Enabled  = lb ;
		}

		internal void updateBitmap (){
			bool  lb;
			// A non-empty label bitmap disables the label color controls; a nil or empty one
			// enables them.
			lb = !DRAROVEL_Bitmap.IsNilOrEmpty(mvc.ParamsLabel.Bitmap);
			if ( lb )
			{
				lblColor.Enabled = false;
				cmbColor.Enabled = false;
			}
			else
			{
				lblColor.Enabled = true;
				cmbColor.Enabled = true;
			}
		}

		internal void updateOBitmap (){
			bool  lb;
			// Same rule for the outline: a non-empty outline bitmap disables the outline color
			// controls.
			lb = !DRAROVEL_Bitmap.IsNilOrEmpty(mvc.ParamsLabel.OutlineBitmap);
			if ( lb )
			{
				lblOutlineColor.Enabled = false;
				cmbOutlineColor.Enabled = false;
			}
			else
			{
				lblOutlineColor.Enabled = true;
				cmbOutlineColor.Enabled = true;
			}
		}

		internal void disableShadow (){
			var self = this;
			// Turns the shadow state into a stock pattern value: checked gives TRANSPARENT,
			// unchecked gives SOLID.
			if (chkShadow.Checked)
				cmbPattern.Value	= LorlaRel.NDK.__Global.ConstructParamAsText("STOCK","TRANSPARENT","");
			else
				cmbPattern.Value	= LorlaRel.NDK.__Global.ConstructParamAsText("STOCK","SOLID","");
			// Setting `Value` from code is followed by an explicit call to the generic change
			// path, so the model is notified of the new pattern.
			self.doControlChange(cmbPattern, new System.EventArgs());
		}
	}
}
