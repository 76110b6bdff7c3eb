/*
 * Holds assembly-wide mutable static state on the partial class: two integers, one flag and four
 * Progress.State values, none initialized here, so each starts at its type's default.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;

internal static partial class Module1
{
	internal static int InitCounter;
	internal static CrtImplementationDetails.Progress.State CurrentProgress;
	/// <summary>
	/// Starts false until some code assigns it.
	/// </summary>
	internal static bool IsCancelled;
	internal static CrtImplementationDetails.Progress.State PreviousProgress;
	internal static int ProgressStepCount;
	internal static CrtImplementationDetails.Progress.State PendingProgress;
	internal static CrtImplementationDetails.Progress.State SavedProgress;
}
