using System;

namespace LorlaRel.NDK
{

  /// <summary>
  /// Members are not numbered in declaration order: Average is 0 and Count is 1, so code that
  /// stores or compares these by number must use the explicit values, not the position in the list.
  /// </summary>
  public enum DRAROVEL_StatisticalFunction
  {
    /// <summary>
    ///   Count of used records only(excluding missing values).
    /// </summary>
    Count = 1,

    /// <summary>
    ///   Average value.
    /// </summary>
    Average = 0,

    /// <summary>
    ///   Count only missing values (Not used records).
    /// </summary>
    CountMissings = 2,

    /// <summary>
    ///   Maximum value.
    /// </summary>
    Max = 3,

    /// <summary>
    ///   Value with the most occurrences.
    /// </summary>
    Majority = 4,

    /// <summary>
    ///   Median value of shapes used; Ignores missing values.
    /// </summary>
    Median = 5,

    /// <summary>
    ///   Minimum value.
    /// </summary>
    Min = 6,

    /// <summary>
    ///   Value with the fewest occurrences.
    /// </summary>
    Minority = 7,

    /// <summary>
    ///   Percentile value.
    /// </summary>
    Percentile = 8,

    /// <summary>
    ///   Range of values.
    /// </summary>
    Range = 9,

    /// <summary>
    ///   Standard deviation of shapes used; Ignores missing values.
    /// </summary>
    StandardDeviation = 10,

    /// <summary>
    ///   Sum of shapes used.
    /// </summary>
    Sum = 11,

    /// <summary>
    ///   Variance of shapes used; Ignores missing values.
    /// </summary>
    Variance = 12,

    /// <summary>
    ///   Count(number) of unique values.
    ///   Only used records(excluding missing values).
    /// </summary>
    Variety = 13,

    /// <summary>
    ///   All unique values.
    ///   Only used records(excluding missing values).
    /// </summary>
    Unique = 14,

    /// <summary>
    ///   All values including missings.
    /// </summary>
    Sample = 15
  }


  /// <summary>
  /// Returns the text that replaces a template token; the event form carries the sender and event
  /// arguments.
  /// </summary>
  public delegate string DRAROVEL_TemplateProducerEvent( object _sender, DRAROVEL_TemplateProducerEventArgs _e ) ;
  /// <summary>
  /// Receives a single token and returns its replacement text.
  /// </summary>
  public delegate string DRAROVEL_TemplateProducerCallBack( string _token ) ;

}//namespace LorlaRel.NDK
