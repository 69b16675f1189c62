/*
 * Reacts to two combo box selections on the main window by reading a whole number from the text
 * after the first colon of each selected value. For the day box, that number picks which one of
 * the tiles txt1 to txt31 gets the background #4495f2, while the other 30 are repainted #7d90aa,
 * so after any pick from 1 to 31 exactly one tile carries #4495f2. For the week box, the number is
 * passed unchanged to paintmonths. Both handlers parse the same way: SelectedValue to string,
 * Split on ':', then Convert.ToInt32 on the second piece. If that parse fails, the handler throws
 * before painting anything. No field holds the choice between events; the tile backgrounds are the
 * only record of the last day pick.
 */
using System;
using System.Diagnostics.SymbolStore;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Management;

namespace GarreZo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region AddingDayspecific

        /// <summary>
        /// Runs whenever the day combo box selection changes. It turns the selected value into an
        /// integer and then walks a chain of equality tests from 1 to 31, so the first match
        /// decides which single tile gets #4495f2. Each matching branch writes every one of the 31
        /// tiles, so the result does not depend on what was marked before: choosing 4 after 19 puts
        /// txt19 back to #7d90aa. A value of 0, 32 or any negative number passes every test and
        /// returns with all backgrounds as they were.
        /// </summary>
        private void cmbDayspecific_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedValue is read fresh on each event. When the selection is cleared, WPF
            // reports SelectedValue as null, and the ToString call then throws
            // NullReferenceException before any tile is touched. If the value is a ComboBoxItem,
            // its ToString gives the type name, a colon, a space and the content, for example
            // "System.Windows.Controls.ComboBoxItem: 7". The number then sits after the colon with
            // one leading space.
            string value = cmbDayspecific.SelectedValue.ToString();
            // Split cuts at every colon, and only prop[1] is read. "d:7" gives ["d","7"] and then
            // 7. "d:7:x" gives ["d","7","x"] and still 7, because the tail is dropped. "d:12:30"
            // yields 12. A value with no colon, such as "7", gives a one-element array, and
            // reading prop[1] throws IndexOutOfRangeException. A value ending in a colon, such as
            // "d:", gives an empty prop[1].
            string[] prop = value.Split(':');
            // Convert.ToInt32 allows surrounding spaces and a sign: " 5" gives 5, "05" gives 5, "-3" gives -3.
            // Empty text or letters throw FormatException. A number past the Int32 range, such as
            // "3000000000", throws OverflowException. In each of these cases no tile changes.
            int val = Convert.ToInt32(prop[1]);

            // One BrushConverter serves the whole call. ConvertFrom is called once per tile, so a
            // matching branch makes 31 calls rather than one per colour. ConvertFrom returns
            // object, so each result is cast to Brush before it can be assigned to Background.
            BrushConverter bc = new System.Windows.Media.BrushConverter();
            // The tests compare val with 1 through 31 in order and stop at the first match.
            // Because the constants are distinct, at most one block runs per call. Any val outside
            // 1..31, such as 0 from "d:0" or 45 from "d:45", falls through all 31 tests. There is
            // no final else, so the handler then ends and leaves the current backgrounds in place.
            if (val == 1)
            {
                // For val 1, txt1 takes #4495f2 and txt2 to txt31 take #7d90aa. Trace:
                // SelectedValue "x:1" splits to ["x","1"], Convert.ToInt32 gives 1, the very first
                // test matches, and this block repaints all 31 tiles. A leading zero, as in
                // "x:01", also lands here, since it converts to 1.
                txt1.Background = (Brush)bc.ConvertFrom("#4495f2");
                // The resets after the highlighted tile are what clear an earlier mark on a
                // higher-numbered tile. With any one of them removed, moving from that tile to
                // txt1 would leave two tiles at #4495f2.
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }
            else if (val == 2)
            {
                // Reached for val 2, after the val == 1 test fails. txt1 is set back to #7d90aa
                // first, which clears a mark left by an earlier choice of 1. Then txt2 receives
                // #4495f2. Example: picking "x:1" and then "x:2" moves the single mark from txt1
                // to txt2, and no other tile changes colour.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                // Apart from the txt1 line, this is the only line that differs from the val 1
                // block. The two blocks just swap which of txt1 and txt2 gets #4495f2.
                txt2.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }
            else if (val == 3)
            {
                // Handles val 3, from input such as "x:3" or "x: 3". Each tile is written exactly
                // once in this block, so the order of the 31 assignments has no effect on the
                // final colours. Only the position of the #4495f2 line decides which tile is
                // marked.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }
            else if (val == 4)
            {
                // val 4 puts #4495f2 on txt4. As in every block here, all 31 tiles are named one
                // by one. A further tile such as a txt32 would need a #7d90aa line in every block
                // plus a block of its own; otherwise it would keep whatever background it had.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }
            else if (val == 5)
            {
                // For val 5, the mark lands on txt5, and txt1 to txt4 and txt6 to txt31 get
                // #7d90aa. A sign matters: "x:-5" converts to -5, which matches none of the 31
                // tests, so only a positive 5 reaches this block.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }
            else if (val == 6)
            {
                // val 6 marks txt6. Two different entries that both carry 6 would each land here
                // and write the same 31 colours. Switching between them therefore changes nothing
                // visible.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }
            else if (val == 7)
            {
                // val 7 marks txt7. Worked case: starting with txt20 marked, picking "x:7" runs
                // this block. txt20 is rewritten to #7d90aa along with the other 29 unmarked
                // tiles, and txt7 becomes the only #4495f2 tile.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }
            else if (val == 8)
            {
                // val 8 marks txt8. This is the eighth test in the chain, so reaching it takes
                // seven failed comparisons. For val 31 there are thirty, which is small next to
                // the 31 ConvertFrom calls each block makes.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }
            else if (val == 9)
            {
                // val 9 marks txt9. Input "9" alone, with no colon, never gets here: Split yields
                // one element and reading prop[1] throws first. The value needs a form like "x:9"
                // for this block to run.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }

            else if (val == 10)
            {
                // val 10 marks txt10, the first two-digit case. "x:10" and "x: 10" both convert to
                // 10. "x:1 0", with a space between the digits, fails conversion, so only an
                // unbroken number reaches this block.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                // The match is on the whole integer, not on its characters. So the "1" in "10"
                // does not affect txt1 here, except to reset it like every other unmarked tile.
                txt10.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }
            else if (val == 11)
            {
                // val 11 marks txt11. The tiles before it (txt1 to txt10) and after it (txt12 to
                // txt31) are all reset to #7d90aa. That makes 30 resets and one highlight, the
                // same counts as in every other block.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }
            else if (val == 12)
            {
                // val 12 marks txt12. An input like "x:12:30" also arrives here, because Split
                // puts "12" in prop[1] and the ":30" part is never read.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }
            else if (val == 13)
            {
                // val 13 marks txt13. The test is exact integer equality, and a text such as
                // "x:13.0" never gets this far: Convert.ToInt32 on a string rejects a decimal
                // point with FormatException.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }

            else if (val == 14)
            {
                // val 14 marks txt14. A leading plus sign is accepted, so "x:+14" converts to 14
                // and lands in this block just like "x:14".
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }

            else if (val == 15)
            {
                // val 15 marks txt15, the middle tile of the 31: the 14 tiles before it and the 16
                // after it are reset. Trace: "x:15" gives prop = ["x","15"] and val = 15, and
                // tests 1 to 14 fail before this one matches.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                // In every block, the #4495f2 line sits at position val among the 31 assignments.
                // Here it is the fifteenth, which makes any two blocks easy to compare line by
                // line.
                txt15.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }

            else if (val == 16)
            {
                // val 16 marks txt16. Running this block twice in a row writes the same 31 colours
                // both times, so repeating a pick of 16 leaves the end state the same.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }



            else if (val == 17)
            {
                // val 17 marks txt17. Whatever colours the tiles had before, including after a
                // pick of 40 that changed nothing, this block writes all 31. txt17 ends up as the
                // single #4495f2 tile.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }

            else if (val == 18)
            {
                // val 18 marks txt18. The assignments run top to bottom. If one colour string were
                // not a valid colour, that ConvertFrom call would throw, leaving tiles above it
                // repainted and tiles below it untouched.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }

            else if (val == 19)
            {
                // val 19 marks txt19. Trace: "x: 19", with a space, gives prop[1] = " 19",
                // conversion yields 19, and tests 1 to 18 fail before this one.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }

            else if (val == 20)
            {
                // val 20 marks txt20. A value like "x:020" also arrives here, because leading
                // zeros make no difference to the converted number 20.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }

            else if (val == 21)
            {
                // val 21 marks txt21. Only the number decides the tile; the text before the colon
                // plays no part, so "a:21" and "b:21" paint the same way.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }

            else if (val == 22)
            {
                // val 22 marks txt22. Values 22 to 31 follow the same pattern as 1 to 21: the
                // marked tile's index equals val, so each number from 1 to 31 maps to its own
                // tile.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }

            else if (val == 23)
            {
                // val 23 marks txt23. Compared with the val 22 block, exactly two lines differ:
                // txt22 goes back to #7d90aa and txt23 takes #4495f2. Every other tile gets the
                // same colour in both.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }

            else if (val == 24)
            {
                // val 24 marks txt24. If the previous pick was 31, txt31 is reset only by this
                // block's last line, so the old mark is gone only once the block finishes.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }

            else if (val == 25)
            {
                // val 25 marks txt25. Getting here needs the text after the first colon to be a
                // whole number with no letters. "x:25th" throws FormatException and leaves every
                // tile as it was.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                // The single #4495f2 assignment for val 25. Twenty-four resets come before it and
                // six after it.
                txt25.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }


            else if (val == 26)
            {
                // val 26 marks txt26. Twenty-five comparisons fail before this match, all on the
                // same val, which is computed once before the chain and never changed inside it.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }

            else if (val == 27)
            {
                // val 27 marks txt27. The handler never reads sender or e. Everything comes from
                // cmbDayspecific.SelectedValue, so it paints from the day box's value even when
                // raised for another control.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }

            else if (val == 28)
            {
                // val 28 marks txt28. Trace: "x:28" gives prop[1] "28", then val 28; 27 tests
                // fail, and this block sets txt1 to txt27 and txt29 to txt31 to #7d90aa and txt28
                // to #4495f2.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }

            else if (val == 29)
            {
                // val 29 marks txt29. No other input is consulted, so 29, 30 and 31 are painted
                // whenever they are picked, whatever else is selected on the window.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }
            else if (val == 30)
            {
                // val 30 marks txt30. That leaves txt31 as the only tile after it, and it is reset
                // to #7d90aa on the line right after the highlight.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                // For val 30 the highlight is the second-to-last assignment. If txt31 held the old
                // mark, it keeps #4495f2 until the next line runs.
                txt30.Background = (Brush)bc.ConvertFrom("#4495f2");
                txt31.Background = (Brush)bc.ConvertFrom("#7d90aa");
            }

            else if (val == 31)
            {
                // val 31 is the last case and marks txt31. With no trailing else, 32 and above, as
                // well as 0 and negative numbers, skip every block, and the tiles keep showing the
                // result of the last pick in range.
                txt1.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt2.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt3.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt4.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt5.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt6.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt7.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt8.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt9.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt10.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt11.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt12.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt13.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt14.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt15.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt16.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt17.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt18.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt19.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt20.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt21.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt22.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt23.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt24.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt25.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt26.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt27.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt28.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt29.Background = (Brush)bc.ConvertFrom("#7d90aa");
                txt30.Background = (Brush)bc.ConvertFrom("#7d90aa");
                // The highlight is the final assignment of the last block. For val 31, the repaint
                // of txt1 to txt30 is complete before txt31 changes.
                txt31.Background = (Brush)bc.ConvertFrom("#4495f2");
            }
        }
        #endregion

        /// <summary>
        /// Runs when the week combo box selection changes and parses its value the same way as the
        /// day handler. The same failures apply, each before paintmonths is called: a null
        /// SelectedValue throws NullReferenceException, a value with no colon throws
        /// IndexOutOfRangeException, and non-numeric text throws FormatException.
        /// </summary>
        private void cmbweekspecific_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // ToString, Split and the array are chained in one step. "w:3" gives prop = ["w","3"],
            // and a value like "w:3:x" still gives "3" in prop[1].
            string[] prop = cmbweekspecific.SelectedValue.ToString().Split(':');
            // This method does no range test, so any number that converts, including 0, negative
            // numbers or values above 31, is passed on. For "w:3", paintmonths receives 3.
            paintmonths(Convert.ToInt32(prop[1]));
        }
    }
}
