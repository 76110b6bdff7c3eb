/*
 * Holds a loaded native library handle and a drawing interface pointer. The constructor nulls both
 * and calls Init. Dispose frees the library and clears the handle, and the finalizer frees it
 * through OnFinalRelease2.
 */
using std;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ReportExchange
{
    public partial class CSteelPicStringFormat : IDisposable
    {
        private unsafe HINSTANCE__* m_hModule;
        private unsafe IDrawSteelPic* m_pPicDrawInterface;

        public unsafe CSteelPicStringFormat()
        {
            m_hModule = null;
            m_pPicDrawInterface = null;
            Init();
        }

        ~CSteelPicStringFormat()
        {
            Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                OnFinalRelease();
            }
            else
            {
                // As in CSteelPicLibFace, both the Dispose and finalizer paths free the library.
                OnFinalRelease2();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe void OnFinalRelease()
        {
            HINSTANCE__* hModule = this.m_hModule;
            // Skips FreeLibrary when no library is loaded; clearing the handle afterward makes a
            // repeat call do nothing.
            if (0 != (nint)hModule)
            {
                Module1.FreeLibrary(hModule);
                this.m_hModule = null;
            }
        }

        /// <summary>
        /// Unlike OnFinalRelease, it leaves m_hModule holding the freed handle.
        /// </summary>
        unsafe private void OnFinalRelease2()
        {
            HINSTANCE__* hModule = this.m_hModule;
            if (0 != (nint)hModule)
            {
                Module1.FreeLibrary(hModule);
            }
        }
    }
}
