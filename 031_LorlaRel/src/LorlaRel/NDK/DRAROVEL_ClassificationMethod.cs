namespace LorlaRel.NDK
{
    /// <summary>How a classification splits the values into classes.</summary>
    public enum DRAROVEL_ClassificationMethod
    {
        /// <summary>Classes of the width Interval, from the minimum on.</summary>
        DefinedInterval,
        /// <summary>NumClasses classes of equal width.</summary>
        EqualInterval,
        /// <summary>NumClasses classes whose widths grow by a constant ratio.</summary>
        GeometricalInterval,
        /// <summary>NumClasses classes with the least spread within each (Jenks).</summary>
        NaturalBreaks,
        /// <summary>NumClasses clusters (k-means) of the shapes' positions and values.</summary>
        KMeans,
        /// <summary>NumClasses classes holding equal counts of values.</summary>
        Quantile,
        /// <summary>Four classes holding equal counts of values.</summary>
        Quartile,
        /// <summary>Classes Interval standard deviations wide, from the mean on.</summary>
        StandardDeviation,
        /// <summary>As StandardDeviation, with a class centred on the mean.</summary>
        StandardDeviationWithCentral,
        /// <summary>A class for each value.</summary>
        Unique
    }
}
