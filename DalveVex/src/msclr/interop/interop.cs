/*
 * Pairs managed strings with native buffers and frees those buffers later. Each context node holds
 * one native buffer and releases it on Dispose or finalization, while marshal_context keeps such
 * nodes in a list and disposes each one when it is itself disposed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
	internal class context_node_base
	{
		public static bool _Needs_Context = true;

		public context_node_base()
		{
		}
	}
	
	internal class context_node_char : context_node_base, IDisposable
	{
		/// <summary>
		/// Released through Module1.DeleteArray on both the dispose and the finalize paths.
		/// </summary>
		private unsafe sbyte* _ptr;

		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				this.ReleaseManaged();
			} else {
				this.ReleaseUnmanaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void ReleaseManaged()
		{
			this.ReleaseUnmanaged();
		}

		private unsafe void ReleaseUnmanaged()
		{
			Module1.DeleteArray((void*)this._ptr);
		}

		~context_node_char()
		{
			this.Dispose(false);
		}
	}
	
	internal class context_node_wchar : context_node_base, IDisposable
	{
		private IntPtr _ip;

		/// <summary>
		/// Copies the string into unmanaged UTF-16 memory and writes its address through
		/// _to_object; that pointer stays valid only until this node is disposed. A null string
		/// yields IntPtr.Zero, so the caller gets a null pointer and release skips the free.
		/// </summary>
		public unsafe context_node_wchar(char** _to_object, string _from_object)
		{
			IntPtr intPtr = Marshal.StringToHGlobalUni(_from_object);
			this._ip = intPtr;
			*_to_object = (char*)this._ip.ToPointer();
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				this.ReleaseManaged();
			} else {
				this.ReleaseUnmanaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void ReleaseManaged()
		{
			this.ReleaseUnmanaged();
		}

		private void ReleaseUnmanaged()
		{
			if (this._ip != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(this._ip);
			}
		}

		~context_node_wchar()
		{
			this.Dispose(false);
		}
	}
	
	internal class marshal_context : IDisposable
	{
		internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

		public marshal_context()
		{
		}

		/// <summary>
		/// Without disposing, nothing runs, and the context has no finalizer, so nodes left in the
		/// list depend on their own finalizers.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				this.CleanUp();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes entries in insertion order, skips any that are not IDisposable, and leaves the
		/// list intact.
		/// </summary>
		private void CleanUp()
		{
			IDisposable d;
			object current = null;
			using (global::System.Collections.Generic.LinkedList<object>.Enumerator enumerator = this._clean_up_list.GetEnumerator())
			{
				while(enumerator.MoveNext())
				{
					current = enumerator.Current;
					d = (current as IDisposable);
					if (d != null)
					{
						d.Dispose();
					}
				}
			}
		}
	}

}
