using System;
using WinGuiV4.Utilities;
using System.Windows.Threading;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// Base class for the models.
    /// </summary>
    public abstract class ModelBase
    {
        /// <summary>
        /// Runs a Gui task.
        /// </summary>
        /// <param name="guiTask">The Gui task.</param>
        /// <param name="prio">The dispatcher priority.</param>
        public abstract void RunOnGui(System.Action guiTask, DispatcherPriority prio = DispatcherPriority.ApplicationIdle);

        /// <summary>
        /// Prepare once with something.
        /// </summary>
        public abstract void PrepOnce();

        /// <summary>
        /// Prepare method. Should call PrepOnce.
        /// </summary>
        public virtual void Prepare()
        {
            // Prepared makes PrepOnce run at most once per instance; every later Prepare call
            // returns here.
            if (Prepared)
            {
                return;
            }

            // The flag is set before PrepOnce runs, so a Prepare call from inside PrepOnce returns
            // early. If PrepOnce throws, the model still counts as prepared.
            Prepared = true;

            this.PrepOnce();
        }

        /// <summary>
        /// Gets a value indicating whether the model is already prepared.
        /// </summary>
        public bool Prepared { get; private set; }

        /// <summary>
        /// Prepare leaving the model.
        /// </summary>
        public abstract void Leave();
    }
}
