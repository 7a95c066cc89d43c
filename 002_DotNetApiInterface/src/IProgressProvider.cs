using System;

namespace DotNetApiInterface
{
    public interface IProgressProvider : ICoreObject, IDisposable
    {
        /// @returns the current progress
        double GetProgress();

        /// Executes an report callback with the current progress value.
        bool Report();

        /// Sets the progress value and executes an report callback with the resulting current progress.
        /// @param progress a normalized progress value - have to be in the closed interval 0-1.
        bool Report(double progress);

        /// Relative progress value calculated by progress devided by maximum.
        bool Report(UInt32 progress, UInt32 maximum);

        /// Starts the ProgressProvider, the report callback returns true again.
        void Start();

        /// Stops the ProgressProvider, the report callback returns false.
        void Stop();

        /// @returns true if operation progress is expected to proceed calling its report callback.
        bool CanRun();

        /// <summary>
        /// Report(progress, maximum) reports progress divided by maximum, so 3 of 4 gives 0.75. The
        /// plain double form must already lie between 0 and 1.
        /// </summary>
        IProgressProvider CreateChild();

        IProgressProvider CreateChild(double progress);

        IProgressProvider CreateChild(UInt32 progress, UInt32 maximum);

        void AddChild(IProgressProvider child);

        void AddChild(IProgressProvider child, double progress);

        void AddChild(IProgressProvider child, UInt32 progress, UInt32 maximum);

        void RemoveChild(IProgressProvider child);

        void RemoveAllChildren();

        #region event handler
        /// <summary>
        /// Fires when Start or Stop changes whether the operation may go on, which is also what
        /// CanRun returns.
        /// </summary>
        IConnection OnCanRunChanged(TEventDelegate<bool> deleg);

        IConnection OnProgressChanged(TEventDelegate<double> deleg);
        #endregion
    }
}
