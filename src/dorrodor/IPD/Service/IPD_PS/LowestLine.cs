/*
 * Packs rectangular products onto a plate with a lowest-line (skyline) method. The plate's top
 * profile is kept in RL.LINE_LIST as segments running from ORIGIN to END at HEIGHT, and
 * INIT_LINE_LIST starts it as one flat segment. find_lowest_line selects the segment to fill,
 * SearchBySize picks a piece for its width and height, and packing places the piece, raising the
 * covered part and splitting off the rest. ENHANCE_LINE merges a segment into a neighbour. After
 * packing or merging, RL.LOWEST_LINE and LOWEST_LINE_IDX are stale until find_lowest_line runs
 * again.
 */
using dorrodor.IPD.Controller.IPD_PS;
using dorrodor.IPD.Entity.IpdPs;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SinglePlateHandle.Enity;

namespace dorrodor.IPD.Service.IPD_PS
{
    /// <summary>
    /// Holds no state; all layout state lives in the RACTLAYOUT passed to each method.
    /// </summary>
    public class LowestLine
    {
        /// <summary>
        /// Swaps WID and LEN in place, so every holder of this Product, including the list given to
        /// SearchBySize, sees the change.
        /// </summary>
        public void rotate_new(Product pd)
        {
            int temp_width = pd.WID;
            int temp_high = pd.LEN;
            pd.WID = temp_high;
            pd.LEN = temp_width;
        }
        /// <summary>
        /// Returns the piece to place on a gap target_width wide with target_higth of room, or null
        /// when no undeleted piece fits either way round.
        /// </summary>
        public Product SearchBySize(int target_width, int target_higth, List<Product> products)
        {

            // First try the piece as stored: WID across the gap width, LEN up to the available
            // height; deleted pieces (DEL_FLG "1") are skipped.
            if (products.Where(p => p.WID <= target_width && p.LEN <= target_higth && p.DEL_FLG != "1").Count() > 0)
            {
                // Largest WID first, then largest LEN, so the widest fitting piece fills the gap.
                return products.Where(p => p.WID <= target_width && p.LEN <= target_higth && p.DEL_FLG != "1").ToList().OrderByDescending(p => p.WID).ThenByDescending(p => p.LEN).FirstOrDefault();

            }
            else if (products.Where(p => p.WID <= target_higth && p.LEN <= target_width && p.DEL_FLG != "1").Count() > 0)
            {
                // Rotated fit: LEN will run across the gap, so LEN is ranked first. E.g. on a gap
                // 90 wide and 40 high, a piece with WID 30 and LEN 80 beats one with WID 35 and
                // LEN 70.
                Product product = products.Where(p => p.WID <= target_higth && p.LEN <= target_width && p.DEL_FLG != "1").ToList().OrderByDescending(p => p.LEN).ThenByDescending(p => p.WID).FirstOrDefault();

                // The chosen piece itself is rotated, so on return its WID spans the gap.
                rotate_new(product);
                return product;
            }
            else
                return null;
        }
        /// <summary>
        /// LINE_LIST is appended to, not cleared, so any segments already in it stay.
        /// </summary>
        public void INIT_LINE_LIST(RACTLAYOUT RL, int origin, int end, int height)
        {
            OutLine newline = new OutLine();
            newline.ORIGIN = origin;
            newline.END = end;
            newline.HEIGHT = height;
            RL.LINE_LIST.Add(newline);
            RL.LOWEST_LINE = newline;
            RL.LOWEST_LINE_IDX = 0;
        }
        /// <summary>
        /// Removes segment index by widening one neighbour over it. The neighbour keeps its own
        /// height, which lifts the removed stretch to that height. A profile with one segment is
        /// left unchanged.
        /// </summary>
        public void ENHANCE_LINE(RACTLAYOUT RL, int index)
        {
            if (RL.LINE_LIST.Count > 1)
            {
                int adjustment_index = 0;
                if (index == 0)
                {
                    adjustment_index = 1;

                }
                else if (index + 1 == RL.LINE_LIST.Count)
                {
                    adjustment_index = index - 1;

                }
                else
                {
                    OutLine prev_line = RL.LINE_LIST[index - 1];
                    OutLine next_line = RL.LINE_LIST[index + 1];
                    // Inside the profile, the lower neighbour absorbs the segment, and on equal
                    // heights the one with the smaller ORIGIN does. E.g. prev 0–30 at 50, segment
                    // 30–45 at 10, next 45–100 at 70: prev becomes 0–45 at 50.
                    if (prev_line.HEIGHT < next_line.HEIGHT)
                    {
                        adjustment_index = index - 1;
                    }
                    else if (prev_line.HEIGHT == next_line.HEIGHT)
                    {
                        if (prev_line.ORIGIN < next_line.ORIGIN)
                        {
                            adjustment_index = index - 1;
                        }

                        else
                        {
                            adjustment_index = index + 1;
                        }

                    }
                    else
                    {
                        adjustment_index = index + 1;
                    }
                }



                // The list entry is replaced with a new OutLine, so an RL.LOWEST_LINE reference to
                // the old object keeps the old bounds.
                OutLine old_adjustment_line = RL.LINE_LIST[adjustment_index];
                OutLine new_adjustment_line = new OutLine();
                if (adjustment_index < index)
                {

                    new_adjustment_line.ORIGIN = old_adjustment_line.ORIGIN;
                    new_adjustment_line.END = old_adjustment_line.END + line_width(RL, index);
                    new_adjustment_line.HEIGHT = old_adjustment_line.HEIGHT;

                    RL.LINE_LIST[adjustment_index] = new_adjustment_line;


                }
                else
                {
                    new_adjustment_line.ORIGIN = old_adjustment_line.ORIGIN - line_width(RL, index);
                    new_adjustment_line.END = old_adjustment_line.END;
                    new_adjustment_line.HEIGHT = old_adjustment_line.HEIGHT;
                    RL.LINE_LIST[adjustment_index] = new_adjustment_line;

                }
                // Later entries shift down by one, so LOWEST_LINE_IDX may now point at a different
                // segment.
                RL.LINE_LIST.RemoveAt(index);

                //DO NOT FIND NEXT LOWEST LINE HERE !!!
            }
        }
        public int line_width(RACTLAYOUT RL, int index)
        {
            OutLine line = RL.LINE_LIST[index];
            return line.END - line.ORIGIN;
        }
        public void update_line_list(RACTLAYOUT RL, int index, OutLine new_line)
        {
            RL.LINE_LIST[index] = new_line;
        }
        public void insert_line_list(RACTLAYOUT RL, int index, OutLine new_line)
        {
            List<OutLine> temp_list = new List<OutLine>();
            if (RL.LINE_LIST.Count == index + 1)
            {
                RL.LINE_LIST.Add(new_line);
            }
            else
            {
                for (int i = 0; i < index + 1; i++)
                {
                    temp_list.Add(RL.LINE_LIST[i]);
                }
                temp_list.Add(new_line);
                for (int j = index + 1; j < RL.LINE_LIST.Count; j++)
                {
                    temp_list.Add(RL.LINE_LIST[j]);
                }
                // The middle-insert path assigns a new list object, so code still holding the
                // previous LINE_LIST reference no longer sees changes.
                RL.LINE_LIST = temp_list;

            }
        }
        public int line_higth2(RACTLAYOUT RL, int index)
        {
            OutLine line = RL.LINE_LIST[index];
            return line.HEIGHT;
        }

        /// <summary>
        /// Room left between the segment and maxHeight; this is negative if the segment is already
        /// higher.
        /// </summary>
        public int line_higth(RACTLAYOUT RL, int index, int maxHeight)
        {
            OutLine line = RL.LINE_LIST[index];
            return maxHeight - line.HEIGHT;
        }

        /// <summary>
        /// OrderBy is stable, so this takes the first segment in list order that has the smallest
        /// HEIGHT, then finds its index by ORIGIN and HEIGHT; if two entries share both, the later
        /// one wins. An empty LINE_LIST makes First throw.
        /// </summary>
        public void find_lowest_line(RACTLAYOUT RL)
        {
            int lowest_high = RL.LINE_LIST.OrderBy(p => p.HEIGHT).First().HEIGHT;

            int most_left = RL.LINE_LIST.OrderBy(p => p.HEIGHT).First().ORIGIN;
            for (int i = 0; i < RL.LINE_LIST.Count; i++)
            {
                if (RL.LINE_LIST[i].ORIGIN == most_left && RL.LINE_LIST[i].HEIGHT == lowest_high)
                {
                    RL.LOWEST_LINE_IDX = i;
                    RL.LOWEST_LINE = RL.LINE_LIST[i];
                }
            }
        }
        public int cal_high_line(RACTLAYOUT RL)
        {
            // The highest segment: the used height of the plate.
            int highest_high = RL.LINE_LIST.OrderByDescending(p => p.HEIGHT).First().HEIGHT;


            return highest_high;
        }
        public void packing(RACTLAYOUT RL, Product _pro, List<RESULT_POS> ltResultPos)
        {
            // The width is read before update_line_list replaces this entry, because line_width
            // reads the list.
            int lowest_line_width = line_width(RL, RL.LOWEST_LINE_IDX);

            RESULT_POS ResultPos = new RESULT_POS();
            ResultPos.NUM = _pro.NUM;
            ResultPos.ORIGIN = RL.LOWEST_LINE.ORIGIN;
            ResultPos.HEIGHT = RL.LOWEST_LINE.HEIGHT;
            ResultPos.W = _pro.WID;
            ResultPos.H = _pro.LEN;
            ResultPos.BOI = _pro.BOI;
            ltResultPos.Add(ResultPos);

            // E.g. a segment 0–100 at height 0 and a piece with WID 60 and LEN 40 give line1 0–60
            // at 40 and line2 60–100 at 0.
            OutLine line1 = new OutLine();
            line1.ORIGIN = RL.LOWEST_LINE.ORIGIN;
            line1.HEIGHT = RL.LOWEST_LINE.HEIGHT + _pro.LEN;
            line1.END = RL.LOWEST_LINE.ORIGIN + _pro.WID;

            OutLine line2 = new OutLine();
            line2.ORIGIN = RL.LOWEST_LINE.ORIGIN + _pro.WID;
            line2.END = RL.LOWEST_LINE.ORIGIN + lowest_line_width;
            line2.HEIGHT = RL.LOWEST_LINE.HEIGHT;
            update_line_list(RL, RL.LOWEST_LINE_IDX, line1);
            // A piece exactly as wide as the segment leaves no remainder, so no second segment is
            // inserted.
            if (lowest_line_width - _pro.WID > 0)
            {
                insert_line_list(RL, RL.LOWEST_LINE_IDX, line2);

            }
        }

        public decimal cal_used_ratio(List<RESULT_POS> ltResultPos, GP_PLATE GP)
        {
            decimal real_used_firstgp = new decimal();
            foreach (RESULT_POS rs in ltResultPos)
            {
                real_used_firstgp += rs.W * rs.H;

            }

            // Placed area over plate area, rounded to two decimals: pieces 60×40 and 40×100 on a
            // 100×100 plate give 6400/10000 = 0.64. A zero plate side throws
            // DivideByZeroException.
            return System.Math.Round(real_used_firstgp / ((System.Convert.ToDecimal(GP.LEN) * System.Convert.ToDecimal(GP.WID))), 2);
        }

    }
}
