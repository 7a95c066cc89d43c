namespace WinGuiV4.GuiModel
{
    using DotNetApiInterface;
    using System.Collections.Generic;
    using System.Linq;
    using ZenlavoModel;

    /// <summary>
    /// The uploaders/downloaders of the cloud browsers, one per tresor (MainModel.UpDownloadStore)
    /// </summary>
    public class UploaderDownloaderHub : IUpDownStore
    {
        private readonly Dictionary<IRuntimeId, UploaderDownloaderModel> models = new Dictionary<IRuntimeId, UploaderDownloaderModel>();

        public IUploaderDownloaderModel CreateOrGetUploaderDownloader(IRuntimeId tresorId, string tresorUri, UserSpecificObjects currentUser)
        {
            lock (models)
            {
                UploaderDownloaderModel model;
                if (!models.TryGetValue(tresorId, out model))
                {
                    model = new UploaderDownloaderModel(tresorId, tresorUri, currentUser);
                    models.Add(tresorId, model);
                }
                return model;
            }
        }

        public IUploaderDownloaderModel GetUploaderDownloader(IRuntimeId tresorId)
        {
            lock (models)
            {
                UploaderDownloaderModel model;
                return models.TryGetValue(tresorId, out model) ? model : null;
            }
        }

        public void DisposeOneUploaderDownloaderIfNeeded(IRuntimeId tresorId)
        {
            UploaderDownloaderModel model;
            lock (models)
            {
                if (!models.TryGetValue(tresorId, out model))
                    return;
                models.Remove(tresorId);
            }
            model.DestroyAsync();
        }

        public void DisposeAllUploaderDownloaders(MainModel mmo)
        {
            UploaderDownloaderModel[] all;
            lock (models)
            {
                all = models.Values.ToArray();
                models.Clear();
            }
            foreach (var model in all)
                model.DestroyAsync();
        }
    }
}
