using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteVik
{
    /// <summary>
    /// Grade counts, scores and quick ratings of an inspection. Structural (ST) and operation and
    /// maintenance (OM) grades are counted per grade 1 to 5 from the graded conditions, a
    /// continuous defect once per occurrence length.
    /// </summary>
    public class Rating
    {
        public string RatingID;
        public string InspectionID;

        public int STGradeCount1, STGradeCount2, STGradeCount3, STGradeCount4, STGradeCount5;
        public int OMGradeCount1, OMGradeCount2, OMGradeCount3, OMGradeCount4, OMGradeCount5;
        public int STGradeScore1, STGradeScore2, STGradeScore3, STGradeScore4, STGradeScore5;
        public int OMGradeScore1, OMGradeScore2, OMGradeScore3, OMGradeScore4, OMGradeScore5;
        /// <summary>
        /// Number of graded occurrences counted.
        /// </summary>
        public int ConditionCount;
        public string STQuickRating;
        public string OMQuickRating;

        public Rating(IEnumerable<Condition> conditions)
        {
            foreach (var condition in conditions ?? Enumerable.Empty<Condition>())
            {
                var occurrences = condition.Occurrences();
                if (occurrences == 0)
                {
                    continue;
                }
                if (condition.STGrade != null && condition.STGrade > 0)
                {
                    AddCount(true, condition.STGrade.Value, occurrences);
                    ConditionCount += occurrences;
                }
                if (condition.OMGrade != null && condition.OMGrade > 0)
                {
                    AddCount(false, condition.OMGrade.Value, occurrences);
                    ConditionCount += occurrences;
                }
            }
        }

        /// <summary>
        /// Scores (count times grade) and quick ratings of each group.
        /// </summary>
        public virtual void CalculateFields()
        {
            STGradeScore1 = STGradeCount1;
            STGradeScore2 = STGradeCount2 * 2;
            STGradeScore3 = STGradeCount3 * 3;
            STGradeScore4 = STGradeCount4 * 4;
            STGradeScore5 = STGradeCount5 * 5;
            OMGradeScore1 = OMGradeCount1;
            OMGradeScore2 = OMGradeCount2 * 2;
            OMGradeScore3 = OMGradeCount3 * 3;
            OMGradeScore4 = OMGradeCount4 * 4;
            OMGradeScore5 = OMGradeCount5 * 5;
            STQuickRating = QuickRatingFor(new List<int> { STGradeCount1, STGradeCount2, STGradeCount3, STGradeCount4, STGradeCount5 });
            OMQuickRating = QuickRatingFor(new List<int> { OMGradeCount1, OMGradeCount2, OMGradeCount3, OMGradeCount4, OMGradeCount5 });
        }

        /// <summary>
        /// Four characters from the counts of grades 1 to 5: the highest grade present and its
        /// count, then the next lower grade present and its count, "00" where there is none
        /// (e.g. two grade 5 and one grade 3 give "5231"). Counts over 9 are letters in steps of
        /// five: A = 10-14, B = 15-19 … Z from 135.
        /// </summary>
        public static string QuickRatingFor(List<int> gradeCounts)
        {
            var result = string.Empty;
            for (var grade = gradeCounts.Count; grade >= 1 && result.Length < 4; grade--)
            {
                var count = gradeCounts[grade - 1];
                if (count > 0)
                {
                    result += grade.ToString() + CountCharacter(count);
                }
            }
            return result.PadRight(4, '0');
        }

        private static string CountCharacter(int count)
        {
            if (count <= 9)
            {
                return count.ToString();
            }
            return ((char)('A' + Math.Min(25, (count - 10) / 5))).ToString();
        }

        private void AddCount(bool structural, int grade, int occurrences)
        {
            switch (Math.Min(grade, 5))
            {
                case 1: if (structural) STGradeCount1 += occurrences; else OMGradeCount1 += occurrences; break;
                case 2: if (structural) STGradeCount2 += occurrences; else OMGradeCount2 += occurrences; break;
                case 3: if (structural) STGradeCount3 += occurrences; else OMGradeCount3 += occurrences; break;
                case 4: if (structural) STGradeCount4 += occurrences; else OMGradeCount4 += occurrences; break;
                default: if (structural) STGradeCount5 += occurrences; else OMGradeCount5 += occurrences; break;
            }
        }
    }
}
