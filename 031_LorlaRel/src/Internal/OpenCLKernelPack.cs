using System.Collections.Generic;

using LorlaRel.RTL;
using LorlaRel.NDK;
using LorlaRel.NDK.OpenCL;

namespace Internal
{
    /// <summary>
    /// OpenCL Kernel pack.
    /// </summary>
    internal class OpenCLKernelPack : LorlaRel.NDK.DRAROVEL_ObjectDisposable
    {
        #region Private
            #region Fields
                    /// <summary>
                    /// List of kernels.
                    /// </summary>
                    private TList<rqA> kernels;

            #endregion

            #region Fields Methods

                    /// <summary>
                    /// Linear search module.
                    /// </summary>
                    /// <param name="name">name of the kernel</param>
                    /// <returns>the task index</returns>
                    internal int indexOf(string name)
                    {
                        int result;
                        result = -1;
                        // The search is linear, and the first kernel with the name wins, so with
                        // duplicate names the later ones are never found by name.
                        for (int i = 0; i < kernels.Count; i++)
                        {
                            if (kernels[i].FSs() == name)
                            {
                                result = i;
                                break;
                            }
                        }
                        return result;
                    }
            #endregion
        #endregion

        #region .ctor

            /// <summary>
            /// Kernel pack constructor.
            /// </summary>
            public  OpenCLKernelPack()
            {
               
                kernels = new TList<rqA>();
            }

            /// <summary>
            /// Destructor.
            /// </summary>
            protected internal override void doDestroy()
            {
                object list = kernels;
                LorlaRel.RTL.__Global.FreeObject(ref list);
                kernels = (TList<rqA>)list;
                base.doDestroy();
            }

        #endregion

        #region Methods

            /// <summary>
            /// Gets the task by name
            /// </summary>
            /// <param name="name">The name of the kernel</param>
            /// <returns>The task.</returns>
            public rqA GetKernel(string name)
            {
                int i;
                rqA result = null;

                i = indexOf(name);
                if (i >= 0)
                {
                    // An unknown name gives null rather than an exception.
                    result = kernels[i];
                }
                return result;
            }

            /// <summary>
            /// Adds a new task.
            /// </summary>
            /// <param name="task">The parameter.</param>
            /// <param name="name">The name of the kernel.</param>
            public void AddKernel(OqJ task, string name)
            {
                // Names are not checked for duplicates; adding an existing name adds a second
                // entry.
                rqA kern = new rqA(task, name);
                kernels.Add(kern);
            }

            /// <summary>
            /// Deletes a kernel by name.
            /// </summary>
            /// <param name="name">The name of the kernel.</param>
            public void DeleteKernel(string name)
            {
                int i;                
                i = indexOf(name);
                if (i >= 0)
                {
                    // Only the first kernel with this name is removed.
                    kernels.RemoveAt(i);
                }
            }

            /// <summary>
            /// Clears a list of kernels.
            /// </summary>
            public void ClearKernels()
            {
                kernels.Clear();
            }

        #endregion
        
    }
}
