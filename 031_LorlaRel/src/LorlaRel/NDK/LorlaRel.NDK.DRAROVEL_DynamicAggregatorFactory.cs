/*
 * Keeps a shared registry that maps names to aggregator meta classes and builds aggregators from
 * it. The dictionary lives in __Global.Xc2 and is created on first use by fget_Classes, which
 * every other member goes through. The name list lives in __Global.Tci. Register adds or replaces
 * an entry and releases the name list, Names refills that list from the dictionary keys on each
 * read, and CreateInstance builds the type registered for a name by reflection.
 */
using System;

namespace LorlaRel.NDK
{
    public class DRAROVEL_DynamicAggregatorFactory
    {
        internal static global::LorlaRel.RTL.TStringList fget_Names()
        {
            // Every call clears and refills this same list instance, so a list that a caller got
            // from an earlier Names read changes under it.
            if( global::LorlaRel.NDK.__Global.Tci == null )
            {
                global::LorlaRel.NDK.__Global.Tci = new global::LorlaRel.RTL.TStringList();
            }

            fget_Classes();

            try
            {
                global::LorlaRel.NDK.__Global.Tci.Clear();
                if( global::LorlaRel.NDK.__Global.Xc2 != null )
                {
                    foreach (global::System.Collections.Generic.KeyValuePair<string, global::LorlaRel.NDK.DRAROVEL_DynamicAggregatorAbstract.MetaClass> lv_pair in global::LorlaRel.NDK.__Global.Xc2)
                    {
                        global::LorlaRel.NDK.__Global.Tci.Add(lv_pair.Key);
                    }
                }
            }
            finally
            {
                // Runs in finally, so the list is marked Sorted even if filling it throws; before
                // this the names are in the dictionary's enumeration order.
                global::LorlaRel.NDK.__Global.Tci.Sorted = true;
            }

            global::LorlaRel.RTL.TStringList lvResult = global::LorlaRel.NDK.__Global.Tci;
            return lvResult;
        }

        internal static global::LorlaRel.RTL.TDictionary< string, global::LorlaRel.NDK.DRAROVEL_DynamicAggregatorAbstract.MetaClass > fget_Classes()
        {
            if( global::LorlaRel.NDK.__Global.Xc2 == null )
            {
                // A fresh lock object is made for this one creation and freed in the outer
                // finally; the null test above runs before the lock is taken.
                DRAROVEL_ThreadClass lvTh1 = new DRAROVEL_ThreadClass() ;
                try
                {
                    lvTh1.LockThread();
                    try
                    {
                        global::LorlaRel.NDK.__Global.Xc2 = new global::LorlaRel.RTL.TDictionary< string, global::LorlaRel.NDK.DRAROVEL_DynamicAggregatorAbstract.MetaClass >();
                    }
                    finally
                    {
                        lvTh1.UnlockThread();
                    }
                }
                finally
                {
                    object lvObj = lvTh1;
                    global::LorlaRel.RTL.__Global.FreeObject(ref lvObj);
                }
            }

            global::LorlaRel.RTL.TDictionary< string, global::LorlaRel.NDK.DRAROVEL_DynamicAggregatorAbstract.MetaClass > lvResult = global::LorlaRel.NDK.__Global.Xc2;
            return lvResult;
        }

        public static void Register(
            string _name,
            DRAROVEL_DynamicAggregatorAbstract.MetaClass _class
        )
        {
            // Registering an existing name replaces its meta class instead of adding a second
            // entry.
            fget_Classes().AddOrSetValue(_name, _class);

            // The ref result of FreeObject is written back to Tci; fget_Names builds a new list
            // when it finds Tci null.
            object lvTci = global::LorlaRel.NDK.__Global.Tci;
            global::LorlaRel.RTL.__Global.FreeObject( ref lvTci );
            global::LorlaRel.NDK.__Global.Tci = (global::LorlaRel.RTL.TStringList)lvTci;
        }

        public static DRAROVEL_DynamicAggregatorAbstract CreateInstance(
            String _name,
            DRAROVEL_LayerVector _layer
        )
        {
            DRAROVEL_DynamicAggregatorAbstract.MetaClass lvClass ;
            DRAROVEL_DynamicAggregatorAbstract lvObj  ;
            DRAROVEL_DynamicAggregatorAbstract lvResult = null ;

            if( !fget_Classes().TryGetValue( _name, out lvClass ) )
                return lvResult;

            // The layer is the only constructor argument, so a registered ActualType needs a
            // public constructor that takes a DRAROVEL_LayerVector.
            lvObj  = global::System.Activator.CreateInstance(lvClass.ActualType(), new object[] {_layer}) as global::LorlaRel.NDK.DRAROVEL_DynamicAggregatorAbstract;

            lvObj.Name        = _name ;
            lvObj.useConfig   = false ;

            lvResult = lvObj;

            return lvResult;
        }

        public static global::LorlaRel.RTL.TStringList Names
        {
            get
            {
                return fget_Names();
            }
        }
    }
}
