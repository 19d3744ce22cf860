/*
 * Holds a catalogue of lifting anchors of three types, KK, HL and HLC, and offers two views of it.
 * One view is a flat list grouped by anchor load, with a label row before each group. The other is
 * a lookup that turns a required load into an anchor label. The constructor fills AnchorList first
 * and then derives groupedAnchors from it, so the grouping reflects only the rows present at that
 * moment. GetAnchor reads AnchorList on every call, so its answer follows the list's current
 * contents and order. GroupData is the row type of the grouped view.
 */
using System.Collections.Generic;
using System.Linq;

namespace DalnoVex.sytavoObjects
{
    /// <summary>
    /// One row of the grouped view. GroupData carries no logic, so a label row and an anchor row
    /// can only be told apart by whether Anchor is null.
    /// </summary>
    public class GroupData
    {
        /// <summary>
        /// Text produced by double.ToString in the constructor. Label and anchor rows of one group
        /// get the same text because both format the same value, e.g. every 7.5 row, whatever its
        /// type, carries the text of 7.5.
        /// </summary>
        public string LoadLevel { get; set; }
        /// <summary>
        /// Stores the reference to the same LiftingAnchor object held in AnchorList, since
        /// LiftingAnchor is a class. Changing a property through this row therefore changes the
        /// catalogue entry as well.
        /// </summary>
        public LiftingAnchor Anchor { get; set; }
    }

    public class FloorAnchorLookUpTable
    {
        /// <summary>
        /// Order matters, because GetAnchor returns the first match in this order, so inserting or
        /// moving a row can change its result. The setter is public. Assigning a new list after
        /// construction changes what GetAnchor sees but leaves groupedAnchors as it was built.
        /// </summary>
        public List<LiftingAnchor> AnchorList { get; set; }
        /// <summary>
        /// Declared as IEnumerable but assigned a List by the constructor. With the 61 rows below
        /// and their 10 distinct load levels, it holds 71 entries. For example, the 1.3 group is
        /// one label row plus 5 KK, 1 HL and 1 HLC anchor, 8 entries in all.
        /// </summary>
        public IEnumerable<GroupData> groupedAnchors { get; set; }
        /// <summary>
        /// Every instance builds its own 61 LiftingAnchor objects and its own grouped list, so two
        /// tables never share rows, and editing one does not affect another.
        /// </summary>
        public FloorAnchorLookUpTable()
        {
            // Rows sit in three blocks, KK then HL then HLC. Within the KK block they are sorted
            // by rising load, then rising shaft length. Each row gives the same value to
            // RemoverLoadLevel, RecessFormerLoadLevel and AnchorLoadLevel, but only
            // AnchorLoadLevel is read here, for grouping and in GetAnchor. The Anchor label
            // repeats load and shaft length as text, and nothing parses it, so editing a number
            // does not update the label. ShaftLength 1000 on the KK 20.0 row is the only
            // four-digit length, which makes that row's computed article number one character
            // longer than the others.
            AnchorList = new List<LiftingAnchor>
                        {


            new LiftingAnchor { stype = "KK", Anchor = "1,3 t-40 mm", RemoverLoadLevel = 1.3, RecessFormerLoadLevel = 1.3, AnchorLoadLevel = 1.3, ShaftLength = 40, ShaftDiameter = 10, FootDiameter = 25, RecessLength = 60, Depth = 10 },
            new LiftingAnchor { stype = "KK", Anchor = "1,3 t-55 mm", RemoverLoadLevel = 1.3, RecessFormerLoadLevel = 1.3, AnchorLoadLevel = 1.3, ShaftLength = 55, ShaftDiameter = 10, FootDiameter = 25, RecessLength = 60, Depth = 10 },
            new LiftingAnchor { stype = "KK", Anchor = "1,3 t-65 mm", RemoverLoadLevel = 1.3, RecessFormerLoadLevel = 1.3, AnchorLoadLevel = 1.3, ShaftLength = 65, ShaftDiameter = 10, FootDiameter = 25, RecessLength = 60, Depth = 10 },
            new LiftingAnchor { stype = "KK", Anchor = "1,3 t-85 mm", RemoverLoadLevel = 1.3, RecessFormerLoadLevel = 1.3, AnchorLoadLevel = 1.3, ShaftLength = 85, ShaftDiameter = 10, FootDiameter = 25, RecessLength = 60, Depth = 10 },
            new LiftingAnchor { stype = "KK", Anchor = "1,3 t-120 mm", RemoverLoadLevel = 1.3, RecessFormerLoadLevel = 1.3, AnchorLoadLevel = 1.3, ShaftLength = 120, ShaftDiameter = 10, FootDiameter = 25, RecessLength = 60, Depth = 10 },
            new LiftingAnchor { stype = "KK", Anchor = "2,5 t-45 mm", RemoverLoadLevel = 2.5, RecessFormerLoadLevel = 2.5, AnchorLoadLevel = 2.5, ShaftLength = 45, ShaftDiameter = 10, FootDiameter = 35, RecessLength = 74, Depth = 11 },
            new LiftingAnchor { stype = "KK", Anchor = "2,5 t-55 mm", RemoverLoadLevel = 2.5, RecessFormerLoadLevel = 2.5, AnchorLoadLevel = 2.5, ShaftLength = 55, ShaftDiameter = 10, FootDiameter = 35, RecessLength = 74, Depth = 11 },
            new LiftingAnchor { stype = "KK", Anchor = "2,5 t-68 mm", RemoverLoadLevel = 2.5, RecessFormerLoadLevel = 2.5, AnchorLoadLevel = 2.5, ShaftLength = 68, ShaftDiameter = 14, FootDiameter = 35, RecessLength = 74, Depth = 11 },
            new LiftingAnchor { stype = "KK", Anchor = "2,5 t-85 mm", RemoverLoadLevel = 2.5, RecessFormerLoadLevel = 2.5, AnchorLoadLevel = 2.5, ShaftLength = 85, ShaftDiameter = 14, FootDiameter = 35, RecessLength = 74, Depth = 11 },
            new LiftingAnchor { stype = "KK", Anchor = "2,5 t-120 mm", RemoverLoadLevel = 2.5, RecessFormerLoadLevel = 2.5, AnchorLoadLevel = 2.5, ShaftLength = 120, ShaftDiameter = 14, FootDiameter = 35, RecessLength = 74, Depth = 11 },
            new LiftingAnchor { stype = "KK", Anchor = "2,5 t-140 mm", RemoverLoadLevel = 2.5, RecessFormerLoadLevel = 2.5, AnchorLoadLevel = 2.5, ShaftLength = 140, ShaftDiameter = 14, FootDiameter = 35, RecessLength = 74, Depth = 11 },
            new LiftingAnchor { stype = "KK", Anchor = "2,5 t-170 mm", RemoverLoadLevel = 2.5, RecessFormerLoadLevel = 2.5, AnchorLoadLevel = 2.5, ShaftLength = 170, ShaftDiameter = 14, FootDiameter = 35, RecessLength = 74, Depth = 11 },
            new LiftingAnchor { stype = "KK", Anchor = "5,0 t-65 mm", RemoverLoadLevel = 5, RecessFormerLoadLevel = 5, AnchorLoadLevel = 5, ShaftLength = 65, ShaftDiameter = 20, FootDiameter = 50, RecessLength = 94, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "5,0 t-75 mm", RemoverLoadLevel = 5, RecessFormerLoadLevel = 5, AnchorLoadLevel = 5, ShaftLength = 75, ShaftDiameter = 20, FootDiameter = 50, RecessLength = 94, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "5,0 t-85 mm", RemoverLoadLevel = 5, RecessFormerLoadLevel = 5, AnchorLoadLevel = 5, ShaftLength = 85, ShaftDiameter = 20, FootDiameter = 50, RecessLength = 94, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "5,0 t-95 mm", RemoverLoadLevel = 5, RecessFormerLoadLevel = 5, AnchorLoadLevel = 5, ShaftLength = 95, ShaftDiameter = 20, FootDiameter = 50, RecessLength = 94, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "5,0 t-110 mm", RemoverLoadLevel = 5, RecessFormerLoadLevel = 5, AnchorLoadLevel = 5, ShaftLength = 110, ShaftDiameter = 20, FootDiameter = 50, RecessLength = 94, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "5,0 t-120 mm", RemoverLoadLevel = 5, RecessFormerLoadLevel = 5, AnchorLoadLevel = 5, ShaftLength = 120, ShaftDiameter = 20, FootDiameter = 50, RecessLength = 94, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "5,0 t-140 mm", RemoverLoadLevel = 5, RecessFormerLoadLevel = 5, AnchorLoadLevel = 5, ShaftLength = 140, ShaftDiameter = 20, FootDiameter = 50, RecessLength = 94, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "5,0 t-160 mm", RemoverLoadLevel = 5, RecessFormerLoadLevel = 5, AnchorLoadLevel = 5, ShaftLength = 160, ShaftDiameter = 20, FootDiameter = 50, RecessLength = 94, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "5,0 t-180 mm", RemoverLoadLevel = 5, RecessFormerLoadLevel = 5, AnchorLoadLevel = 5, ShaftLength = 180, ShaftDiameter = 20, FootDiameter = 50, RecessLength = 94, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "5,0 t-240 mm", RemoverLoadLevel = 5, RecessFormerLoadLevel = 5, AnchorLoadLevel = 5, ShaftLength = 240, ShaftDiameter = 20, FootDiameter = 50, RecessLength = 94, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "7,5 t-85 mm", RemoverLoadLevel = 7.5, RecessFormerLoadLevel = 7.5, AnchorLoadLevel = 7.5, ShaftLength = 85, ShaftDiameter = 24, FootDiameter = 60, RecessLength = 118, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "7,5 t-120 mm", RemoverLoadLevel = 7.5, RecessFormerLoadLevel = 7.5, AnchorLoadLevel = 7.5, ShaftLength = 120, ShaftDiameter = 24, FootDiameter = 60, RecessLength = 118, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "7,5 t-140 mm", RemoverLoadLevel = 7.5, RecessFormerLoadLevel = 7.5, AnchorLoadLevel = 7.5, ShaftLength = 140, ShaftDiameter = 24, FootDiameter = 60, RecessLength = 118, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "7,5 t-165 mm", RemoverLoadLevel = 7.5, RecessFormerLoadLevel = 7.5, AnchorLoadLevel = 7.5, ShaftLength = 165, ShaftDiameter = 24, FootDiameter = 60, RecessLength = 118, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "7,5 t-200 mm", RemoverLoadLevel = 7.5, RecessFormerLoadLevel = 7.5, AnchorLoadLevel = 7.5, ShaftLength = 200, ShaftDiameter = 24, FootDiameter = 60, RecessLength = 118, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "7,5 t-300 mm", RemoverLoadLevel = 7.5, RecessFormerLoadLevel = 7.5, AnchorLoadLevel = 7.5, ShaftLength = 300, ShaftDiameter = 24, FootDiameter = 60, RecessLength = 118, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "10,0 t-115 mm", RemoverLoadLevel = 10, RecessFormerLoadLevel = 10, AnchorLoadLevel = 10, ShaftLength = 115, ShaftDiameter = 28, FootDiameter = 70, RecessLength = 118, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "10,0 t-135 mm", RemoverLoadLevel = 10, RecessFormerLoadLevel = 10, AnchorLoadLevel = 10, ShaftLength = 135, ShaftDiameter = 28, FootDiameter = 70, RecessLength = 118, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "10,0 t-150 mm", RemoverLoadLevel = 10, RecessFormerLoadLevel = 10, AnchorLoadLevel = 10, ShaftLength = 150, ShaftDiameter = 28, FootDiameter = 70, RecessLength = 118, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "10,0 t-170 mm", RemoverLoadLevel = 10, RecessFormerLoadLevel = 10, AnchorLoadLevel = 10, ShaftLength = 170, ShaftDiameter = 28, FootDiameter = 70, RecessLength = 118, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "10,0 t-220 mm", RemoverLoadLevel = 10, RecessFormerLoadLevel = 10, AnchorLoadLevel = 10, ShaftLength = 220, ShaftDiameter = 28, FootDiameter = 70, RecessLength = 118, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "10,0 t-250 mm", RemoverLoadLevel = 10, RecessFormerLoadLevel = 10, AnchorLoadLevel = 10, ShaftLength = 250, ShaftDiameter = 28, FootDiameter = 70, RecessLength = 118, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "10,0 t-340 mm", RemoverLoadLevel = 10, RecessFormerLoadLevel = 10, AnchorLoadLevel = 10, ShaftLength = 340, ShaftDiameter = 28, FootDiameter = 70, RecessLength = 118, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "10,0 t-680 mm", RemoverLoadLevel = 10, RecessFormerLoadLevel = 10, AnchorLoadLevel = 10, ShaftLength = 680, ShaftDiameter = 28, FootDiameter = 70, RecessLength = 118, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "15,0 t-165 mm", RemoverLoadLevel = 15, RecessFormerLoadLevel = 15, AnchorLoadLevel = 15, ShaftLength = 165, ShaftDiameter = 34, FootDiameter = 85, RecessLength = 160, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "15,0 t-200 mm", RemoverLoadLevel = 15, RecessFormerLoadLevel = 15, AnchorLoadLevel = 15, ShaftLength = 200, ShaftDiameter = 34, FootDiameter = 85, RecessLength = 160, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "15,0 t-300 mm", RemoverLoadLevel = 15, RecessFormerLoadLevel = 15, AnchorLoadLevel = 15, ShaftLength = 300, ShaftDiameter = 34, FootDiameter = 85, RecessLength = 160, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "15,0 t-400 mm", RemoverLoadLevel = 15, RecessFormerLoadLevel = 15, AnchorLoadLevel = 15, ShaftLength = 400, ShaftDiameter = 34, FootDiameter = 85, RecessLength = 160, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "20,0 t-250 mm", RemoverLoadLevel = 20, RecessFormerLoadLevel = 20, AnchorLoadLevel = 20, ShaftLength = 250, ShaftDiameter = 38, FootDiameter = 98, RecessLength = 160, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "20,0 t-400 mm", RemoverLoadLevel = 20, RecessFormerLoadLevel = 20, AnchorLoadLevel = 20, ShaftLength = 400, ShaftDiameter = 38, FootDiameter = 98, RecessLength = 160, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "20,0 t-500 mm", RemoverLoadLevel = 20, RecessFormerLoadLevel = 20, AnchorLoadLevel = 20, ShaftLength = 500, ShaftDiameter = 38, FootDiameter = 98, RecessLength = 160, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "20,0 t-1000 mm", RemoverLoadLevel = 20, RecessFormerLoadLevel = 20, AnchorLoadLevel = 20, ShaftLength = 1000, ShaftDiameter = 38, FootDiameter = 98, RecessLength = 160, Depth = 15 },
            new LiftingAnchor { stype = "KK", Anchor = "32,0 t-250 mm", RemoverLoadLevel = 32, RecessFormerLoadLevel = 32, AnchorLoadLevel = 32, ShaftLength = 250, ShaftDiameter = 50, FootDiameter = 135, RecessLength = 214, Depth = 23 },
            new LiftingAnchor { stype = "KK", Anchor = "32,0 t-320 mm", RemoverLoadLevel = 32, RecessFormerLoadLevel = 32, AnchorLoadLevel = 32, ShaftLength = 320, ShaftDiameter = 50, FootDiameter = 135, RecessLength = 214, Depth = 23 },
            new LiftingAnchor { stype = "KK", Anchor = "32,0 t-700 mm", RemoverLoadLevel = 32, RecessFormerLoadLevel = 32, AnchorLoadLevel = 32, ShaftLength = 700, ShaftDiameter = 50, FootDiameter = 135, RecessLength = 214, Depth = 23 },
            new LiftingAnchor { stype = "HL", Anchor = "1,3 t-130 mm", RemoverLoadLevel = 1.3, RecessFormerLoadLevel = 1.3, AnchorLoadLevel = 1.3, ShaftLength = 130, ShaftDiameter = 10, FootDiameter = 17, RecessLength = 24, Depth = 10 },
            new LiftingAnchor { stype = "HL", Anchor = "2,5 t-140 mm", RemoverLoadLevel = 2.5, RecessFormerLoadLevel = 2.5, AnchorLoadLevel = 2.5, ShaftLength = 140, ShaftDiameter = 14, FootDiameter = 22, RecessLength = 30, Depth = 10 },
            new LiftingAnchor { stype = "HL", Anchor = "2,5 t-200 mm", RemoverLoadLevel = 2.5, RecessFormerLoadLevel = 2.5, AnchorLoadLevel = 2.5, ShaftLength = 200, ShaftDiameter = 14, FootDiameter = 22, RecessLength = 30, Depth = 10 },
            new LiftingAnchor { stype = "HL", Anchor = "4,0 t-258 mm", RemoverLoadLevel = 4, RecessFormerLoadLevel = 4, AnchorLoadLevel = 4, ShaftLength = 258, ShaftDiameter = 18, FootDiameter = 27, RecessLength = 37, Depth = 10 },
            new LiftingAnchor { stype = "HL", Anchor = "5,0 t-325 mm", RemoverLoadLevel = 5, RecessFormerLoadLevel = 5, AnchorLoadLevel = 5, ShaftLength = 325, ShaftDiameter = 20, FootDiameter = 32, RecessLength = 45, Depth = 10 },
            new LiftingAnchor { stype = "HL", Anchor = "7,5 t-400 mm", RemoverLoadLevel = 7.5, RecessFormerLoadLevel = 7.5, AnchorLoadLevel = 7.5, ShaftLength = 400, ShaftDiameter = 24, FootDiameter = 39, RecessLength = 56, Depth = 10 },
            new LiftingAnchor { stype = "HL", Anchor = "10,0 t-475 mm", RemoverLoadLevel = 10, RecessFormerLoadLevel = 10, AnchorLoadLevel = 10, ShaftLength = 475, ShaftDiameter = 28, FootDiameter = 47, RecessLength = 66, Depth = 10 },
            new LiftingAnchor { stype = "HL", Anchor = "12,5 t-550 mm", RemoverLoadLevel = 12.5, RecessFormerLoadLevel = 12.5, AnchorLoadLevel = 12.5, ShaftLength = 550, ShaftDiameter = 34, FootDiameter = 55, RecessLength = 78, Depth = 10 },
            new LiftingAnchor { stype = "HL", Anchor = "15,0 t-575 mm", RemoverLoadLevel = 15, RecessFormerLoadLevel = 15, AnchorLoadLevel = 15, ShaftLength = 575, ShaftDiameter = 38, FootDiameter = 68, RecessLength = 97, Depth = 10 },
            new LiftingAnchor { stype = "HLC", Anchor = "1,3 t-70 mm", RemoverLoadLevel = 1.3, RecessFormerLoadLevel = 1.3, AnchorLoadLevel = 1.3, ShaftLength = 70, ShaftDiameter = 10, FootDiameter = 17, RecessLength = 24, Depth = 10 },
            new LiftingAnchor { stype = "HLC", Anchor = "2,5 t-90 mm", RemoverLoadLevel = 2.5, RecessFormerLoadLevel = 2.5, AnchorLoadLevel = 2.5, ShaftLength = 90, ShaftDiameter = 14, FootDiameter = 22, RecessLength = 30, Depth = 10 },
            new LiftingAnchor { stype = "HLC", Anchor = "4,0 t-125 mm", RemoverLoadLevel = 4, RecessFormerLoadLevel = 4, AnchorLoadLevel = 4, ShaftLength = 125, ShaftDiameter = 18, FootDiameter = 27, RecessLength = 37, Depth = 10 },
            new LiftingAnchor { stype = "HLC", Anchor = "5,0 t-140 mm", RemoverLoadLevel = 5, RecessFormerLoadLevel = 5, AnchorLoadLevel = 5, ShaftLength = 140, ShaftDiameter = 20, FootDiameter = 32, RecessLength = 45, Depth = 10 },
            new LiftingAnchor { stype = "HLC", Anchor = "7,5 t-185 mm", RemoverLoadLevel = 7.5, RecessFormerLoadLevel = 7.5, AnchorLoadLevel = 7.5, ShaftLength = 185, ShaftDiameter = 24, FootDiameter = 39, RecessLength = 56, Depth = 10 }

                        };

            // Groups by AnchorLoadLevel alone, so KK, HL and HLC anchors of the same load share
            // one group. Groups come in order of each load's first appearance in AnchorList, not
            // sorted by value. For example, the HL 12.5 group comes last, after the KK 32 group,
            // because no KK row carries 12.5. Each group
            // starts with a header row whose Anchor is null, followed by the anchors in list
            // order. Consumers must expect and skip that null. LoadLevel is formatted with the
            // current culture, so 1.3 may show as "1,3" or "1.3". ToList builds the sequence once
            // here. Later edits to AnchorList are not reflected unless this line is rerun.
            groupedAnchors = AnchorList.GroupBy(g => g.AnchorLoadLevel).SelectMany(i => new[] { new GroupData() { LoadLevel = i.Key.ToString(), Anchor = null } }.Concat(i.Select(o => new GroupData() { LoadLevel = o.AnchorLoadLevel.ToString(), Anchor = o }))).ToList();

        }
        /// <summary>
        /// Scans AnchorList in stored order and does not look for the smallest sufficient load.
        /// With 1.3 the first match is "1,3 t-40 mm". With 12.5 it is "15,0 t-165 mm", because that
        /// entry comes before the HL 12.5 t entry. Only KK entries can be returned for
        /// loads the KK rows already cover, since HL and HLC rows come last. Comparison is
        /// inclusive, so a required load equal to an anchor's level matches it. Zero or a negative
        /// value returns the first entry.
        /// </summary>
        public string GetAnchor(double requiredLoad)
        {
            // Zoek het eerste anker dat aan de vereisten voldoet
            var matchingAnchor = AnchorList
                .FirstOrDefault(a => a.AnchorLoadLevel >= requiredLoad);

            // FirstOrDefault yields null only when no row reaches the required load. That happens
            // for any value above 32, the highest level in the list (for example 40), and for NaN,
            // since every comparison with NaN is false.
            if (matchingAnchor == null)
            {
                // The not-found case comes back as an ordinary string through the same return
                // value as real labels. This branch never returns null, so a caller can detect it
                // only by comparing the text.
                return "Geen anchor gevonden.";
            }

            // Only the label text is returned, not the LiftingAnchor, so the caller gets no stype,
            // dimensions or article number. The KK rows are sorted and reach 32 before any HL or
            // HLC row, so the match is always the shortest-shaft KK anchor of the lowest
            // sufficient KK load. A required load of 3 or of 4 both give "5,0 t-65 mm", and no HL
            // or HLC label is ever returned.
            return matchingAnchor.Anchor;
        }


    }
}
