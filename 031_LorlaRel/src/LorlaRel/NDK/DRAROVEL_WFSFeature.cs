using System;
using System.IO;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
	/// <summary>
	/// A feature in WFS complex type. Contains 0 or many features.
	/// </summary>
	public class DRAROVEL_WFSFeature : DRAROVEL_ObjectDisposable 
	{
		//#region States

		internal Int32 State = 0;
		internal Int32 PageStartIndex = 0;
		internal Int32 ReadFeatures = 0;

		//#endregion

		//#region Data

		/// <summary>
		/// Feature name
		/// </summary>
		public string Name;
		/// <summary>
		/// Feature title
		/// </summary>
		public string Title;
		/// <summary>
		/// Feature description 
		/// </summary>
		public string Description;
		/// <summary>
		/// Feature keywords
		/// </summary>
		public string Keywords;
		/// <summary>
		/// Feature SRS as a plain text e.g.: EPSG:4326
		/// </summary>
		public string DefaultSRS;
		/// <summary>
		/// Feature's other SRSs as a plain text e.g.: EPSG:4326
		/// </summary>
		public TStringList OtherSRS;
		/// <summary>
		/// Feature WGS84 bounding box of coordinates
		/// </summary>
		public DRAROVEL_Extent WGS84BBox;
		/// <summary>
		/// URL the Feature metadata
		/// </summary>
		public string MetadataUrl;
		/// <summary>
		/// Feature Extended description
		/// </summary>
		public string ExDescription;
		/// <summary>
		/// Last requested url
		/// </summary>
		public string LastUrl;
		/// <summary>
		/// bounding box coordinate order
		/// </summary>
		public string ExtentOrder;
		/// <summary>
		/// Raw data stream
		/// </summary>
		public System.IO.Stream Data;
		/// <summary>
		/// Last HTTP status
		/// </summary>
		public Int32 HTTPStatus;
		/// <summary>
		/// Namespace URL
		/// </summary>
		public string NamespaceUrl;

		/// <inheritdoc/>
		protected internal override void doDestroy()
		{
			// FreeObject takes a ref object, so each field is boxed into a local, freed, then
			// written back; this leaves OtherSRS and Data as whatever FreeObject sets, so a second
			// destroy pass does not release them twice.
			object des = OtherSRS;
			LorlaRel.RTL.__Global.FreeObject(ref des);
			OtherSRS = (global::LorlaRel.RTL.TStringList)des;
			des = Data;
			LorlaRel.RTL.__Global.FreeObject(ref des);
			Data = (global::System.IO.Stream)des;
			
			// Base cleanup runs last, after the owned list and stream are released.
			base.doDestroy();
		}
		
		///<summary>
		/// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_WFSFeature"/>
		///</summary>
		public DRAROVEL_WFSFeature()
			: base()
		{
			// OtherSRS is created here and released in doDestroy.
			OtherSRS = new TStringList();
			// status - undefined
			State = 0;
		}
		//#endregion

		//#region functions

		/// <summary>
		/// Check if features are not empty
		/// </summary>
		/// <returns> True if are </returns>
		public bool IsDataReady() 
		{
			// Both state 2 and state 3 count as ready, so a ready result still has to be checked
			// with IsDataValid before the data is used.
			bool rs = ( State == 2) || (State == 3);
			return rs;
		}

		/// <summary>
		/// Check if hasn't process fault
		/// </summary>
		/// <returns> True for proper </returns>
		public bool IsDataValid()
		{
			// Only state 3 makes data invalid; states 0 and 2 both pass, so this alone does not
			// mean data has arrived.
			bool rs = State != 3;
			return rs;
		}

		/// <summary>
		/// Reset proper state
		/// </summary>
		public void ResetState()
		{ 
			State = 0;
		}

		/// <summary>
		/// Reset page counters
		/// </summary>
		public void ResetDataPage()
		{ 
			// Both counters go back to zero together, so StartIndex and ReadCount begin a new
			// paging sequence in step.
			PageStartIndex = 0;
			ReadFeatures = 0;
		}

		/// <summary>
		/// Move page start index by offset value
		/// </summary>
		/// <param name="_offset">
		/// offset value
		/// </param>
		public void NextDataPage(int _offset)
		{ 
			// The offset is added without bounds checks; a negative value moves the start back,
			// e.g. 100 then -50 leaves 50.
			PageStartIndex += _offset;
		}

		/// <summary>
		/// Increase read features count by count value
		/// </summary>
		/// <param name="_count">
		/// count value
		/// </param>
		public void IncreaseDataCount(int _count)
		{ 
			ReadFeatures += _count;
		}

		/// <summary>
		/// Number of actually read codes
		/// </summary>
		public int ReadCount
		{
			get
			{
				return ReadFeatures;
			}
		}

		/// <summary>
		/// Index of first data code in actual request
		/// </summary>
		public int StartIndex
		{
			get
			{
				return PageStartIndex;
			}
		}

		//#endregion
	}
}
