/*
 * Sets which setting fields on this subform are shown or enabled, from values already read into
 * _task: entries of _task.DataRD looked up with Common.GetDicKey keys, and bit checks on
 * _task.A1Flag and _task.A2Flag. MoziShow works through the sections in a fixed order: pattern
 * grid, PID, three event/alarm groups, heating/cooling, then single fields. It ends by enabling or
 * disabling every label and combo box at once. Almost every show/hide choice is also written into
 * _task.Com_Visible at a fixed index, so that shared array matches what the form displays.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;



namespace DRANEVO
{
    /// <summary>
    /// Genericコントロールサブフォーム
    /// </summary>
    public partial class formSubDisp_Set_New : System.Windows.Forms.Form
    {
        #region "メソッド"

        private void MoziShow()
        {
            int KeepMode = _task.OCK.SubSelectEqNo;
            // Holds the show/hide or enable value for each section in turn. Every section assigns
            // it before reading it, so each section's result depends only on its own checks.
            bool BooleanMOZI;
            System.Drawing.Color c_sysContText = System.Drawing.SystemColors.ControlText;
            // ControlText gives normal text. Control is the usual background colour, so text
            // painted in it blends into the cell and looks greyed out while the value stays in the
            // grid.
            System.Drawing.Color c_sysContBack = System.Drawing.SystemColors.Control;
			
			
			// PTN
			if (( _task.DataRD[ Common.GetDicKey(68, ( _task.SetPatternNo - 1 )) ] != 0) ) //'PTN_ENA=1
			{
				// A non-zero pattern entry for the selected pattern enables the wait-effect field
				// and gives row 3 of the pattern grid normal text. The key uses SetPatternNo - 1,
				// so pattern 1 reads the entry at index 0.
				this.PT_WaitEffectName.Enabled = true;
				// The DataGridView indexer is [column, row], so this walks columns 0 to 9 of row
				// 3. The grid needs at least 10 columns and 4 rows, or the indexer throws.
				for ( ushort i = 0; i < 10; i++ ) { //'色戻し
			        this.gridViewPT1[ i, 3 ].Style.ForeColor = c_sysContText;
			        this.gridViewPT1[ i, 3 ].Style.SelectionForeColor = c_sysContText;
			    }
			}
			else 
			{
			     // Disabled pattern: row 3 text and its selected-text colour both take the
			     // background colour, so the values are unreadable even when a cell is selected.
			     this.PT_WaitEffectName.Enabled = false;

			    for ( ushort i = 0; i < 10; i++ ) { //'ｸﾞﾚｰｱｳﾄ
			        this.gridViewPT1[ i, 3 ].Style.ForeColor = c_sysContBack;
			        this.gridViewPT1[ i, 3 ].Style.SelectionForeColor = c_sysContBack;
			    }
			}
			
			// PID
            if (_task.A1Flag.BitONCheck(128) ) //PID設定比 敷居値
			{
				// A1Flag.BitONCheck(128) controls both this PID field and row 4 of the PID block
				// grid. The same check further down also decides whether the second-output fields
				// are shown.
				this.BL_PIDPbName.Enabled = true;
			    _task.Com_Visible[ 67 ] = true;

			    // Columns 0 to 9 of row 4, in column-then-row order. SelectionForeColor is set as
			    // well, so a selected cell looks the same as the others.
			    for ( ushort i = 0; i < 10; i++ ) { //'色戻し
			        this.gridViewPIDBlock[ i, 4 ].Style.ForeColor = c_sysContText;
			        this.gridViewPIDBlock[ i, 4 ].Style.SelectionForeColor = c_sysContText;
			    }
			}
			else 
			{
				this.BL_PIDPbName.Enabled = false;
			    _task.Com_Visible[ 67 ] = false;

			    for ( ushort i = 0; i < 10; i++ ) { //'ｸﾞﾚｰｱｳﾄ
			        this.gridViewPIDBlock[ i, 4 ].Style.ForeColor = c_sysContBack;
			        this.gridViewPIDBlock[ i, 4 ].Style.SelectionForeColor = c_sysContBack;
			    }
			}
			
			// EVT1
			// 2012/07/17	[Change]	change layout。仕様変更
            this.grbEVT1.Visible = true;

            // Type values 0 and 13 to 19 at key (90,0) count as "no event output" for the first
            // group. Example: 15 takes this branch, and so do 0 and 13. Values 4 and 20 go to the
            // else branch.
            if (_task.DataRD[ Common.GetDicKey(90, 0) ] == 0 || 
                _task.DataRD[ Common.GetDicKey(90, 0) ] == 13 || 
                _task.DataRD[ Common.GetDicKey(90, 0) ] == 14 || 
                _task.DataRD[ Common.GetDicKey(90, 0) ] == 15 || 
                _task.DataRD[ Common.GetDicKey(90, 0) ] == 16 || 
                _task.DataRD[ Common.GetDicKey(90, 0) ] == 17 || 
                _task.DataRD[ Common.GetDicKey(90, 0) ] == 18 ||
				_task.DataRD[ Common.GetDicKey(90, 0) ] == 19) //'IN1TYP=0以外はEVT出力無し #107-4 ALMOUT表示条件
			{
				 // False here later hides alarm 1's hysteresis, delay and combo fields, and clears
				 // indexes 92 to 94 and 33.
				 BooleanMOZI = false;

			    // Only 15 keeps PT_grbEVT1 visible, showing the TS1 on/off fields in place of EV1
			    // and EV1High. Any other no-output value hides the whole group and clears indexes
			    // 33 to 36.
			    if (_task.DataRD[ Common.GetDicKey(90, 0) ] == 15) //'Servo2通信の為JOG・シミュレーションSWを使用
			    {
			        this.PT_TS1offName.Visible = true;
			        _task.Com_Visible[ 35 ] = true;

			        this.PT_TS1onName.Visible = true;
			        _task.Com_Visible[ 36 ] = true;


			        this.PT_TS1off.Visible = true;
			        this.PT_TS1on.Visible = true;

			        this.PT_EV1Name.Visible = false;
			        _task.Com_Visible[ 33 ] = false;

			        this.PT_EV1.Visible = false;


			        this.PT_EV1HighName.Visible = false;
			        _task.Com_Visible[ 34 ] = false;

			        this.PT_EV1High.Visible = false;

			        // 2012/07/17	[Change]	change layout。仕様変更
			        this.PT_grbEVT1.Visible = true;
			    }
			    else
			    {
			        this.PT_grbEVT1.Visible  = false;
			        _task.Com_Visible[ 33 ] = false;
			        _task.Com_Visible[ 34 ] = false;
			        _task.Com_Visible[ 35 ] = false;
			        _task.Com_Visible[ 36 ] = false;
			    }

			    // With no event output, alarm 1's 0-set field and index 91 are hidden, whatever
			    // the type value.
			    this.AT_0SetA1Name.Visible = false;
			    this.AT_0SetA1.Visible = false;
			    _task.Com_Visible[ 91 ] = false;
			}
			else
			{
				
                // Types 4, 6 and 12 use two outputs, so the High field and index 34 are shown.
                // Every other type reaching this branch hides them.
                if (_task.DataRD[ Common.GetDicKey(90, 0) ] == 4 || 
                    _task.DataRD[ Common.GetDicKey(90, 0) ] == 6 || 
                    _task.DataRD[ Common.GetDicKey(90, 0) ] == 12) //'警報高・低・w.警報は出力数=2
			    {
			        this.PT_EV1HighName.Visible = true;
			        this.PT_EV1High.Visible = true;
			        _task.Com_Visible[ 34 ] = true;
			    }
			    else
			    {
			        this.PT_EV1HighName.Visible = false;
			        this.PT_EV1High.Visible = false;
			        _task.Com_Visible[ 34 ] = false;
                }

			    // The TS1 switch fields belong only to type 15, so every type reaching this branch
			    // hides them and clears indexes 35 and 36.
			    this.PT_TS1offName.Visible = false; //'7a_ｻｰﾎﾞﾓｰﾄﾞ表示/非表示
			    _task.Com_Visible[ 35 ] = false;

			    this.PT_TS1onName.Visible = false;
			    _task.Com_Visible[ 36 ] = false;

			    //'7a_ｻｰﾎﾞﾓｰﾄﾞモジ表示/非表示
			    this.PT_TS1off.Visible = false;
			    this.PT_TS1on.Visible = false;

			    this.PT_EV1Name.Visible = true;
			    _task.Com_Visible[ 33 ]= true;

			    this.PT_EV1.Visible = true;
			    // 2012/07/17	[Change]	change layout。仕様変更
			    this.PT_grbEVT1.Visible = true;

			    // Types 7 and 8 hide alarm 1's 0-set field and clear index 91. Every other type
			    // here shows them. Example: type 4 shows both the High field and the 0-set field;
			    // type 7 shows neither.
			    if (_task.DataRD[ Common.GetDicKey(90, 0) ] == 7 || 
                    _task.DataRD[ Common.GetDicKey(90, 0) ] == 8) //'警報出力数=1
			    {
			        this.AT_0SetA1Name.Visible = false;
			        this.AT_0SetA1.Visible = false;
			        _task.Com_Visible[ 91 ] = false;
			    }
			    else
			    {
			        this.AT_0SetA1Name.Visible = true;
			        this.AT_0SetA1.Visible = true;
			        _task.Com_Visible[ 91 ] = true;
			    }

			    BooleanMOZI = true;
			}

			// Applies the section result to alarm 1's common fields. PT_EV1Name, PT_EV1 and index
			// 33 are written again, so in every branch they end up equal to BooleanMOZI.
			this.AT_HYSA1.Visible = BooleanMOZI;
			this.AT_DelayA1.Visible = BooleanMOZI;
			this.AT_cmbReiziA1.Visible = BooleanMOZI;
			this.AT_HYSA1Name.Visible = BooleanMOZI;
			this.AT_DelayA1Name.Visible = BooleanMOZI;
			this.AT_cmbReiziA1Name.Visible= BooleanMOZI;

			this.PT_EV1Name.Visible = BooleanMOZI;
			this.PT_EV1.Visible = BooleanMOZI;

			_task.Com_Visible[ 92 ] = BooleanMOZI;
			_task.Com_Visible[ 93 ] = BooleanMOZI;
			_task.Com_Visible[ 94 ]= BooleanMOZI;
			_task.Com_Visible[ 33 ] = BooleanMOZI;
			
			// EVT2
            if (_task.A1Flag.BitOFFCheck(2)/* '多点制御Y/N */) //'Toridasi
			{
				 // 2012/07/17	[Change]	change layout。仕様変更
			     this.grbEVT2.Visible         = false;
			     
			     // When A1Flag.BitOFFCheck(2) holds, both second-group boxes are hidden and
			     // indexes 95 to 99 and 37 to 40 are cleared. The type value at key (95,0) is not
			     // read in this case.
			     _task.Com_Visible[ 95 ] = false;
			     _task.Com_Visible[ 96 ] = false;
			     _task.Com_Visible[ 97 ] = false;
			     _task.Com_Visible[ 98 ] = false;
			     _task.Com_Visible[ 99 ] = false;

                 // 2012/07/17	[Change]	change layout。仕様変更
			     this.PT_grbEVT2.Visible        = false;
			     
			     _task.Com_Visible[ 37 ] = false;
			     _task.Com_Visible[ 38 ] = false;
			     _task.Com_Visible[ 39 ] = false;
			     _task.Com_Visible[ 40 ] = false;
			}
			else
			{
				 // Otherwise group 2 and index 95 are shown, and the type at key (95,0) chooses
				 // the fields the same way as group 1.
				 this.grbEVT2.Visible         = true;
				 _task.Com_Visible[ 95 ] = true;
				
				 // Same rule as group 1, except that 20 also counts as no output here. Example: 20
				 // hides alarm 2's fields, while 20 in group 1 or 3 goes to the output branch.
				 if (_task.DataRD[ Common.GetDicKey(95, 0) ] == 0 || 
				     _task.DataRD[ Common.GetDicKey(95, 0) ] == 13 || 
				     _task.DataRD[ Common.GetDicKey(95, 0) ] == 14 || 
				     _task.DataRD[ Common.GetDicKey(95, 0) ] == 15 || 
				     _task.DataRD[ Common.GetDicKey(95, 0) ] == 16 || 
				     _task.DataRD[ Common.GetDicKey(95, 0) ] == 17 || 
				     _task.DataRD[ Common.GetDicKey(95, 0) ] == 18 ||
					 _task.DataRD[ Common.GetDicKey(95, 0) ] == 19 ||
					 _task.DataRD[ Common.GetDicKey(95, 0) ] == 20) //'IN1TYP=0以外はEVT出力無し #107-4 ALMOUT表示条件
				 {
				     BooleanMOZI = false;

					 // Value 15 shows the TS2 switch fields (indexes 39, 40) and hides EV2 and
					 // EV2High. The other no-output values hide PT_grbEVT2 and clear indexes 37 to
					 // 40.
					 if (_task.DataRD[ Common.GetDicKey(95, 0) ] == 15) //'Servo2通信の為JOG・シミュレーションSWを使用
					 {
					     this.PT_TS2offName.Visible = true;
					     this.PT_TS2onName.Visible = true;
					     _task.Com_Visible[ 39 ]   = true;
					     _task.Com_Visible[ 40 ] = true;

					     this.PT_TS2off.Visible    = true;
					     this.PT_TS2on.Visible     = true;

					     this.PT_EV2Name.Visible   = false;
					     _task.Com_Visible[ 37 ]   = false;
					     this.PT_EV2.Visible       = false;

					     this.PT_EV2HighName.Visible = false;
					     _task.Com_Visible[ 38 ]   = false;
					     this.PT_EV2High.Visible   = false;

					     // 2012/07/17	[Change]	change layout。仕様変更
					     this.PT_grbEVT2.Visible  = true;
					 }
					 else
					 {
					      this.PT_grbEVT2.Visible  = false;
					      _task.Com_Visible[ 37 ] = false;
					      _task.Com_Visible[ 38 ] = false;
					      _task.Com_Visible[ 39 ] = false;
					      _task.Com_Visible[ 40 ] = false;
					 }


					 // No event output hides alarm 2's 0-set field and clears index 96.
					 this.AT_0SetA2Name.Visible  = false;
					 this.AT_0SetA2.Visible      = false;
					 _task.Com_Visible[ 96 ]     = false;

				 }
				 else
				 {
					 
                     // Types 4, 6 and 12 show the second (High) output field and set index 38.
                     // Other types clear it.
                     if (_task.DataRD[ Common.GetDicKey(95, 0) ] == 4 || 
                         _task.DataRD[ Common.GetDicKey(95, 0) ] == 6 || 
                         _task.DataRD[ Common.GetDicKey(95, 0) ] == 12) //'警報高・低・w.警報は出力数=2
					 {
					     this.PT_EV2HighName.Visible = true;
					     this.PT_EV2High.Visible = true;
					     _task.Com_Visible[ 38 ] = true;
					 }
					 else
					 {
					     this.PT_EV2HighName.Visible = false;
					     this.PT_EV2High.Visible = false;
					     _task.Com_Visible[ 38 ] = false;
					 }



					 // TS2 fields are only for type 15, so they are hidden here along with indexes
					 // 39 and 40.
					 this.PT_TS2offName.Visible = false; //'7a_ｻｰﾎﾞﾓｰﾄﾞ表示/非表示
					 this.PT_TS2onName.Visible = false;
					 _task.Com_Visible[ 39 ] = false;
					 _task.Com_Visible[ 40 ] = false;

					 //'7a_ｻｰﾎﾞﾓｰﾄﾞモジ表示/非表示
					 this.PT_TS2off.Visible = false;
					 this.PT_TS2on.Visible = false;

					 this.PT_EV2Name.Visible = true;
					 _task.Com_Visible[ 37 ] = true;
					 this.PT_EV2.Visible = true;

                     // 2012/07/17	[Change]	change layout。仕様変更
					 this.PT_grbEVT2.Visible = true;

					 // Types 7 and 8 hide alarm 2's 0-set field and index 96. All other output
					 // types show it.
					 if (_task.DataRD[ Common.GetDicKey(95, 0) ] == 7 || 
					     _task.DataRD[ Common.GetDicKey(95, 0) ] == 8) //'警報出力数=1
					 {
					     this.AT_0SetA2Name.Visible = false;
					     this.AT_0SetA2.Visible = false;
					     _task.Com_Visible[ 96 ] = false;
					 }
					 else
					 {
					     this.AT_0SetA2Name.Visible = true;
					     this.AT_0SetA2.Visible = true;
					     _task.Com_Visible[ 96 ] = true;
					 }

					 BooleanMOZI = true;
				 }

				 // Same final step as group 1. Alarm 2's common fields, PT_EV2Name, PT_EV2 and
				 // indexes 97 to 99 and 37 all end equal to BooleanMOZI.
				 this.AT_HYSA2.Visible = BooleanMOZI;
				 this.AT_DelayA2.Visible = BooleanMOZI;
				 this.AT_cmbReiziA2.Visible = BooleanMOZI;
				 this.AT_HYSA2Name.Visible = BooleanMOZI;
				 this.AT_DelayA2Name.Visible = BooleanMOZI;
				 this.AT_cmbReiziA2Name.Visible = BooleanMOZI;

				 this.PT_EV2Name.Visible = BooleanMOZI;
				 this.PT_EV2.Visible = BooleanMOZI;

				 _task.Com_Visible[ 97 ]  = BooleanMOZI;
				 _task.Com_Visible[ 98 ]  = BooleanMOZI;
				 _task.Com_Visible[ 99 ] = BooleanMOZI;
				 _task.Com_Visible[ 37 ] = BooleanMOZI;
			}
			
			// EVT3
            if (_task.A1Flag.BitOFFCheck(4)/* '多点制御Y/N */) //'Toridasi
			{
				 // 2012/07/17	[Change]	change layout。仕様変更
			     this.grbEVT3.Visible         = false;
			     // Group 3 has the same structure as group 2, using A1Flag.BitOFFCheck(4) and type
			     // key (100,0). The hidden case clears indexes 100 to 104 and 41 to 44.
			     _task.Com_Visible[ 100 ] = false;
			     _task.Com_Visible[ 101 ] = false;
			     _task.Com_Visible[ 102 ] = false;
			     _task.Com_Visible[ 103 ] = false;
			     _task.Com_Visible[ 104 ] = false;

			     // 2012/07/17	[Change]	change layout。仕様変更
			     this.PT_grbEVT3.Visible        = false;
			     
			     _task.Com_Visible[ 41 ] = false;
			     _task.Com_Visible[ 42 ] = false;
			     _task.Com_Visible[ 43 ] = false;
			     _task.Com_Visible[ 44 ] = false;
			}
			else
			{
				 // Group 3 is available: its box and index 100 are shown before the type value
				 // chooses the individual fields.
				 this.grbEVT3.Visible         = true;
				 _task.Com_Visible[ 100 ] = true;
				
				 // Uses the same no-output values as group 1 (0 and 13 to 19), so 20 goes to the
				 // output branch here.
				 if (_task.DataRD[ Common.GetDicKey(100, 0) ] == 0 || 
				     _task.DataRD[ Common.GetDicKey(100, 0) ] == 13 || 
				     _task.DataRD[ Common.GetDicKey(100, 0) ] == 14 || 
				     _task.DataRD[ Common.GetDicKey(100, 0) ] == 15 || 
				     _task.DataRD[ Common.GetDicKey(100, 0) ] == 16 || 
				     _task.DataRD[ Common.GetDicKey(100, 0) ] == 17 || 
				     _task.DataRD[ Common.GetDicKey(100, 0) ] == 18 ||
					 _task.DataRD[ Common.GetDicKey(100, 0) ] == 19) //'IN1TYP=0以外はEVT出力無し #107-4 ALMOUT表示条件
				 {
				     BooleanMOZI = false;

					 // Value 15 shows TS3 on/off (indexes 43, 44) in place of EV3 and EV3High.
					 // Other no-output values hide PT_grbEVT3 and clear indexes 41 to 44.
					 if (_task.DataRD[ Common.GetDicKey(100, 0) ] == 15) //'Servo2通信の為JOG・シミュレーションSWを使用
					 {
					     this.PT_TS3offName.Visible = true;
					     this.PT_TS3onName.Visible = true;
					     _task.Com_Visible[ 43 ] = true;
					     _task.Com_Visible[ 44 ] = true;
					     
					     this.PT_TS3off.Visible = true;
					     this.PT_TS3on.Visible = true;

					     this.PT_EV3Name.Visible = false;
					     _task.Com_Visible[ 41 ]  = false;
					     this.PT_EV3.Visible = false;

					     this.PT_EV3HighName.Visible = false;
					     _task.Com_Visible[ 42 ]  = false;
					     this.PT_EV3High.Visible = false;

					     // 2012/07/17	[Change]	change layout。仕様変更
					     this.PT_grbEVT3.Visible = true;
					 }
					 else
					 {
					      this.PT_grbEVT3.Visible = false;
					      _task.Com_Visible[ 41 ]  = false;
					      _task.Com_Visible[ 42 ]  = false;
					      _task.Com_Visible[ 43 ]  = false;
					      _task.Com_Visible[ 44 ]  = false;
					 }

					 // No event output hides alarm 3's 0-set field and clears index 101.
					 this.AT_0SetA3Name.Visible = false;
					 this.AT_0SetA3.Visible = false;
					 _task.Com_Visible[ 101 ] = false;

				 }
				 else
				 {
                     // Two-output types 4, 6 and 12 show EV3High and index 42.
                     if (_task.DataRD[ Common.GetDicKey(100, 0) ] == 4 || 
                         _task.DataRD[ Common.GetDicKey(100, 0) ] == 6 || 
                         _task.DataRD[ Common.GetDicKey(100, 0) ] == 12) //'警報高・低・w.警報は出力数=2
					 {
					     this.PT_EV3HighName.Visible = true;
					     this.PT_EV3High.Visible = true;
					     _task.Com_Visible[ 42 ] = true;
					 }
					 else
					 {
					     this.PT_EV3HighName.Visible = false;
					     this.PT_EV3High.Visible = false;
					     _task.Com_Visible[ 42 ] = false;
					 }
					 
					 // TS3 fields are hidden for every output type, with indexes 43 and 44
					 // cleared.
					 this.PT_TS3offName.Visible = false; //'7a_ｻｰﾎﾞﾓｰﾄﾞ表示/非表示
					 this.PT_TS3onName.Visible = false;
					 _task.Com_Visible[ 43 ] = false;
					 _task.Com_Visible[ 44 ] = false;

					 //'7a_ｻｰﾎﾞﾓｰﾄﾞモジ表示/非表示
					 this.PT_TS3off.Visible = false;
					 this.PT_TS3on.Visible = false;

					 this.PT_EV3Name.Visible = true;
					 _task.Com_Visible[ 41 ] = true;
					 this.PT_EV3.Visible = true;

                     // 2012/07/17	[Change]	change layout。仕様変更
					 this.PT_grbEVT3.Visible = true;

					 // Types 7 and 8 hide alarm 3's 0-set field and index 101. Every other output
					 // type shows them.
					 if (_task.DataRD[ Common.GetDicKey(100, 0) ] == 7 || 
					     _task.DataRD[ Common.GetDicKey(100, 0) ] == 8) //'警報出力数=1
					 {
					     this.AT_0SetA3Name.Visible = false;
					     this.AT_0SetA3.Visible = false;
					     _task.Com_Visible[ 101 ] = false;
					 }
					 else
					 {
					     this.AT_0SetA3Name.Visible = true;
					     this.AT_0SetA3.Visible = true;
					     _task.Com_Visible[ 101 ] = true;
					 }

					 BooleanMOZI = true;
				 }

				 // Alarm 3's common fields, PT_EV3Name, PT_EV3 and indexes 102 to 104 and 41 all
				 // end equal to BooleanMOZI.
				 this.AT_HYSA3.Visible = BooleanMOZI;
				 this.AT_DelayA3.Visible = BooleanMOZI;
				 this.AT_cmbReiziA3.Visible = BooleanMOZI;
				 this.AT_HYSA3Name.Visible = BooleanMOZI;
				 this.AT_DelayA3Name.Visible = BooleanMOZI;
				 this.AT_cmbReiziA3Name.Visible = BooleanMOZI;

				 this.PT_EV3Name.Visible = BooleanMOZI;
				 this.PT_EV3.Visible = BooleanMOZI;

				 _task.Com_Visible[ 102 ] = BooleanMOZI;
				 _task.Com_Visible[ 103 ] = BooleanMOZI;
				 _task.Com_Visible[ 104 ] = BooleanMOZI;
				 _task.Com_Visible[ 41 ] = BooleanMOZI;
			}


            // 加熱/冷却
            if (_task.A1Flag.BitOFFCheck(16) || _task.A2Flag.BitONCheck(16)) //'#107-4 正逆動作出力選択(HEAT/COOL指定)
            {
                // The heating/cooling group is hidden when A1Flag.BitOFFCheck(16) or
                // A2Flag.BitONCheck(16) holds. It is shown only when neither holds, and indexes 59
                // and 60 follow it.
                BooleanMOZI = false;
            }
            else
            {
                BooleanMOZI = true;
            }
			this.grbHeater.Visible = BooleanMOZI;
			_task.Com_Visible[ 59 ] = BooleanMOZI;
			_task.Com_Visible[ 60 ] = BooleanMOZI;
			
			// SVTC 
			if (_task.DataRD[ Common.GetDicKey(86, 0) ] > 29) //'旧型式Y/N #107-4
			{
				 // A value above 29 at key (86,0) shows the DP field and index 89. Example: 30
				 // shows it, 29 hides it. The AT_lblATb block below uses the opposite test (<=
				 // 29), so for any value exactly one of the two is shown.
				 BooleanMOZI = true;
				 this.AT_DPName.Visible = BooleanMOZI;
				 this.AT_DP.Visible     = BooleanMOZI;
				 _task.Com_Visible[ 89 ]= BooleanMOZI;
			}
			else
			{
				 BooleanMOZI = false;
				 this.AT_DPName.Visible = BooleanMOZI;
				 this.AT_DP.Visible     = BooleanMOZI;
				 _task.Com_Visible[ 89 ] = BooleanMOZI;
			}
			
			if (_task.A2Flag.BitOFFCheck(16)) // 冷却位相差有り #107-4
			{
				 BooleanMOZI = true;
				 // The O1CYS field and index 47 are shown when A2Flag.BitOFFCheck(16) holds. This
				 // is the same flag bit whose ON check hides the heating group above.
				 this.AT_O1CYSName.Visible = BooleanMOZI;
				 this.AT_O1CYS.Visible     = BooleanMOZI;
				 _task.Com_Visible[ 47 ] = BooleanMOZI;
			}
			else 
			{
				 BooleanMOZI = false;
				 this.AT_O1CYSName.Visible = BooleanMOZI;
				 this.AT_O1CYS.Visible     = BooleanMOZI;
				 _task.Com_Visible[ 47 ] = BooleanMOZI;
			}
			
			if (_task.A1Flag.BitONCheck(128)) // 加熱調整出力有り #107-4
			{
				// Within the second-output case, the O2CYS field also needs
				// A2Flag.BitOFFCheck(64). Index 53 follows it.
				if (_task.A2Flag.BitOFFCheck(64)) // 加熱冷却入力有り #107-4
				{
					BooleanMOZI = true;
					this.AT_O2CYSName.Visible = BooleanMOZI;
					this.AT_O2CYS.Visible     = BooleanMOZI;
					_task.Com_Visible[ 53 ] = BooleanMOZI;
				}
				else
				{
					BooleanMOZI = false;
					this.AT_O2CYSName.Visible = BooleanMOZI;
					this.AT_O2CYS.Visible     = BooleanMOZI;
					_task.Com_Visible[ 53 ] = BooleanMOZI;
				}
				
				// The remaining second-output fields and indexes 52 and 54 to 57 are shown
				// whenever A1Flag.BitONCheck(128) holds, regardless of the bit-64 check above.
				BooleanMOZI = true;
				this.AT_cmbO2SelectName.Visible = BooleanMOZI;
				this.AT_cmbO2Select.Visible = BooleanMOZI;
				this.AT_O2HYSName.Visible = BooleanMOZI;
				this.AT_O2HYS.Visible     = BooleanMOZI;
				this.AT_OverlapName.Visible = BooleanMOZI;
				this.AT_Overlap.Visible     = BooleanMOZI;
				this.AT_Out2HighName.Visible = BooleanMOZI;
				this.AT_Out2High.Visible     = BooleanMOZI;
				this.AT_Out2LowName.Visible = BooleanMOZI;
				this.AT_Out2Low.Visible     = BooleanMOZI;
				
				_task.Com_Visible[ 52 ] = BooleanMOZI;
				_task.Com_Visible[ 54 ] = BooleanMOZI;
				_task.Com_Visible[ 57 ] = BooleanMOZI;
				_task.Com_Visible[ 55 ] = BooleanMOZI;
				_task.Com_Visible[ 56 ] = BooleanMOZI;
			}
			else
			{
				// Without second output, every second-output field is hidden, including O2CYS.
				// Index 53 is cleared here too, so it matches the hidden field.
				BooleanMOZI = false;
				this.AT_O2CYSName.Visible = BooleanMOZI;
				this.AT_O2CYS.Visible     = BooleanMOZI;
				
				this.AT_cmbO2SelectName.Visible = BooleanMOZI;
				this.AT_cmbO2Select.Visible = BooleanMOZI;
				this.AT_O2HYSName.Visible = BooleanMOZI;
				this.AT_O2HYS.Visible     = BooleanMOZI;
				this.AT_OverlapName.Visible = BooleanMOZI;
				this.AT_Overlap.Visible     = BooleanMOZI;
				this.AT_Out2HighName.Visible = BooleanMOZI;
				this.AT_Out2High.Visible     = BooleanMOZI;
				this.AT_Out2LowName.Visible = BooleanMOZI;
				this.AT_Out2Low.Visible     = BooleanMOZI;
				
				_task.Com_Visible[ 53 ] = BooleanMOZI;
				
				_task.Com_Visible[ 52 ] = BooleanMOZI;
				_task.Com_Visible[ 54 ] = BooleanMOZI;
				_task.Com_Visible[ 57 ] = BooleanMOZI;
				_task.Com_Visible[ 55 ] = BooleanMOZI;
				_task.Com_Visible[ 56 ] = BooleanMOZI;
			}
			
			if (_task.A1Flag.BitONCheck(256))
			{
				// A1Flag.BitONCheck(256) both enables the trans button and shows the trans group
				// with indexes 107 to 109. Otherwise the button is disabled and the group hidden.
				this.btnTransDisplay.Enabled = true;

				// 2012/07/17	[Change]	change layout
				this.grbTrans.Visible        = true;
				_task.Com_Visible[ 107 ] = true;
				_task.Com_Visible[ 108 ] = true;
				_task.Com_Visible[ 109 ] = true;
			}
			else
			{
				this.btnTransDisplay.Enabled = false;

				// 2012/07/17	[Change]	change layout
				this.grbTrans.Visible     = false;
				_task.Com_Visible[ 107 ] = false;
				_task.Com_Visible[ 108 ] = false;
				_task.Com_Visible[ 109 ] = false;
			}
			
			if (_task.A1Flag.BitONCheck(64))
			{
				BooleanMOZI = true;
			}
			else
			{
				BooleanMOZI = true;
			}
			this.AT_SVTCbiasName.Visible = BooleanMOZI; //2010/05/25
			this.AT_SVTCbias.Visible     = BooleanMOZI;
			_task.Com_Visible[ 85 ]       = BooleanMOZI;
			
			if (_task.A1Flag.BitONCheck(1))
			{
				BooleanMOZI = true;
			}
			else 
			{
				BooleanMOZI = false;
			}
			// A1Flag.BitONCheck(1) shows or hides both DI combo boxes together, with indexes 105
			// and 106.
			this.AT_cmbDI1ItemName.Visible = BooleanMOZI;
			this.AT_cmbDI1Item.Visible     = BooleanMOZI;
			_task.Com_Visible[ 105 ]        = BooleanMOZI;
			
			this.AT_cmbDI2ItemName.Visible  = BooleanMOZI;
			this.AT_cmbDI2Item.Visible      = BooleanMOZI;
			_task.Com_Visible[ 106 ]        = BooleanMOZI;
			
			if (_task.DataRD[ Common.GetDicKey(86, 0) ] <= 29)
			{
				BooleanMOZI = true;
			}
			else
			{
				BooleanMOZI = false;
			}
			// Opposite test to the DP field above. Values up to 29 at key (86,0) show this label
			// and index 115.
			this.AT_lblATbName.Visible = BooleanMOZI;
			this.AT_lblATb.Visible     = BooleanMOZI;
			_task.Com_Visible[ 115 ]    = BooleanMOZI;
			
			BooleanMOZI = false;
			this.AT_SVTCbiasName.Visible = BooleanMOZI;
			this.AT_SVTCbias.Visible     = BooleanMOZI;
			_task.Com_Visible[ 85 ]       = BooleanMOZI;
			
			if (_task.DataRD[ Common.GetDicKey(86, 0) ] > 29 && _task.A2Flag.BitONCheck(16)) //'旧型式Y/N #107-4
			{
				BooleanMOZI = true;
			}
			else
			{
				BooleanMOZI = false;
			}
			// The abnormal combo needs both a value above 29 at key (86,0) and
			// A2Flag.BitONCheck(16). Example: 35 with the bit check true shows it; 35 with the
			// check false, or 20, hides it.
			this.AT_cmbAbnormalName.Visible = BooleanMOZI;
			this.AT_cmbAbnormal.Visible     = BooleanMOZI;
			_task.Com_Visible[ 116 ]         = BooleanMOZI;
			
			if (_task.A1Flag.BitONCheck(64))
			{
				BooleanMOZI = true;
			}
			else 
			{
				BooleanMOZI = false;
			}
			// A1Flag.BitONCheck(64) shows the response delay time field and index 84.
			this.AT_ResponseDelayTime.Visible     = BooleanMOZI;
			this.AT_ResponseDelayTimeName.Visible = BooleanMOZI;
			_task.Com_Visible[ 84 ] = BooleanMOZI;

			// Decides Enabled for all labels and combo boxes. They are disabled only when the form
			// is offline with RDFStat _PCB1File, the DataEmpty entry for this key is true or the
			// port is not open, and ReadStat is true. Every other combination enables them.
			string KeyStr1 = Common.GetDicKey(125, 0);
			if( (_task.OnlineStat ==EOnlineStat.Offline) && (_task.RDFStat == ERDFs._PCB1File))
			{
			    // Example: offline on the PCB1 file with the port open and the entry not empty
			    // gives true. The same state with the port closed and ReadStat true gives false.
			    if( _task.DataEmpty[KeyStr1]== true ||  _task.ComPortOpen != true) {
			        if( _task.ReadStat ==true) {
                        	BooleanMOZI = false;
			        } else {
			            	BooleanMOZI = true;
			            }
			    }
			    else
			     {
			        BooleanMOZI = true;
			    }
            }
            else
            {
                BooleanMOZI = true;
            }

            // Walks the first 143 entries of lstLables and lstComboBoxs, so both lists must hold
            // at least 143 items. The checks are reference comparisons. LableReserve,
            // ComboBoxReserve and PT_cmbPTN keep their current Enabled state.
            for (ushort i = 0; i < 143; i++)
            {
                if ((lstLables[i] != LableReserve)) //予備ラベルはこちらで変化させない
                {
                    lstLables[i].Enabled = BooleanMOZI;
                }
                if ((lstComboBoxs[i] != ComboBoxReserve && lstComboBoxs[i] != PT_cmbPTN)) //予備コンボボックスはこちらで変化させない,ＰＴＮＮＯ選択コンボボックスもこちらで変化させない #107-4
                { 
                    lstComboBoxs[i].Enabled = BooleanMOZI;
                }
            }
            // Both grids take the same Enabled value. This is separate from the greyed-out text
            // colours set at the top, which stay as they were set.
            gridViewPT1.Enabled		= BooleanMOZI;
            gridViewPIDBlock.Enabled 	= BooleanMOZI;
		}
		
        #endregion
    }
}
