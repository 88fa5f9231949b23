using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Encapsulate OSM Service.
    /// </summary>
    public abstract class DRAROVEL_OSMServiceAbstract : DRAROVEL_BaseObject
    {
        /// <summary>
        /// Busy event handler.
        /// </summary>
        internal DRAROVEL_BusyEvent busyHandler;

        /// <summary>
        /// User agent of http requests.
        /// </summary>
        internal string userAgent;
        /// <summary>
        /// Timeout of http requests.
        /// </summary>
        internal int timeout;


        /// <summary>
        /// Getter of the timeout.
        /// </summary>
        internal Int32 getTimeout()
        {
            Int32 result = timeout;
            return result;
        }

        /// <summary>
        /// Setter of the timeout; at least 100.
        /// </summary>
        internal void setTimeout(Int32 value)
        {
            // Values under 100, including zero and negatives, become 100.
            if (value < 100)
            {
                timeout = 100; 
            }
            else
            {
                timeout = value;
            }
        }

        /// <summary>
        /// Process Http request.
        /// </summary>
        /// <param name="_url">The url</param>
        /// <param name="_strm">The stream.</param>
        protected internal bool httpFetch(String _url, Stream _strm)
        {
            DRAROVEL_OSMServiceAbstract service = this;
            DRAROVEL_HttpResponse response = DRAROVEL_WebUtils.HttpFetch(
                _url,
                _strm,
                doBusy, false,
                service.Timeout,
                userAgent,
                "",
                "",
                "",true
                );
                bool result = false;
                // Statuses 0 to 3 and the listed HTTP errors throw; 200 returns true; any other
                // status returns false without throwing.
                switch (response.Status)
                {
                    case 0:
                    case 1:
                    case 3:
                        throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_OSM_ERROR), "status", response.Status);
                    case 2:
                        throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_OSM_TIMEOUT), "status", response.Status);
                    case 200:
                        result = true;
                        break;
                    case 401:
                    case 404:
                    case 503:
                    case 504:
                        throw new EGIS_Exception(LorlaRel.RTL.__Global.Format(__Global._rsrc(__Global.GIS_RS_ERR_OSM_NO_ACCESS), new object[] { response.Status }), "status", response.Status);
                    default:
                        break;
                }
                return result;
        }

        /// <summary>
        /// Forward busy notifications.
        /// </summary>
        /// <param name="_sender">The sender.</param>
        /// <param name="_e">The event arguments.</param>
        protected internal void doBusy(Object _sender, DRAROVEL_BusyEventArgs _e)
        {
            
            // doBusy is handed to the fetch, so progress reaches subscribers only while one is
            // attached; with none, notifications are dropped.
            if(busyHandler != null)
            {
                busyHandler.Invoke(_sender,_e);
            }
        }
        #region .ctor

            /// <summary>
            /// Standard constructor.
            /// </summary>
            public DRAROVEL_OSMServiceAbstract() 
			{
				userAgent = LorlaRel.NDK.__Global.GetDefaultUserAgent("");
			}

			/// <summary>
			/// Processes a destroy of the object. Part of the Dispose pattern.
			/// </summary>
			protected internal override void doDestroy() 
			{
				base.doDestroy();
			}
		#endregion


		#region Properties
			/// <summary>
			/// Timeout. 
			/// </summary>
			public int Timeout
			{
				[MethodImpl(MethodImplOptions.AggressiveInlining)]
				get { return getTimeout(); }
				[MethodImpl(MethodImplOptions.AggressiveInlining)]
				set { setTimeout(value); }
			}

			/// <summary>
			/// Occurs when async service is checking progress.
			/// </summary>
			public event DRAROVEL_BusyEvent BusyEvent
			{
				add { this.busyHandler += value; }
				remove { this.busyHandler -= value; }
			}
		#endregion

	}
}
