/*
 * Keeps a queue of file uploads on disk in the app cache and drives them from an Android service.
 * Adding a task does three things. It writes the task's own JSON to a per-type list named after
 * the task's full type name. It copies the payload to a .upload file. It appends a wrapper holding
 * the path, size, URL and method to a master list. Completion or cancellation removes all three.
 * Upload passes start from the add path, from each intent the service handles, and from
 * connectivity broadcasts or cache writes that start the service. List and file helpers share one
 * static lock, and Initialise must run first so the cache paths are set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using WelbeBex.Uploader.Models;
using WelbeBex.Xplat;
using Square.OkHttp3;
using Square.OkIO;
using Android.Net;
using System.Net.Http;
using Serilog;
using System.Threading.Tasks;
using System.Linq;

namespace WelbeBex.Uploader
{
    [Service(Label = "app.syreto.android.uploader")]
    [IntentFilter(new[] { "app.syreto.android.uploader" })]
    public partial class Uploader : StickyIntentService
    {
        #region Private Class
        //! This class acts as an atomically mutable subset of upload task functionality for internal consumption.
        class InternalUploadTaskWrapper
        {
            /// <summary>
            /// Compared by every lookup across the master list, the per-type lists and
            /// PendingOperations.
            /// </summary>
            public string Identifier { get; private set; }
            /// <summary>
            /// Full type name of the task. It selects the per-type list file &lt;ClassName&gt;.json
            /// and is resolved back to a type when tasks are rebuilt.
            /// </summary>
            public string ClassName { get; private set; }
            /// <summary>
            /// Persisted as ticks. Lists are sorted on it, newest first, before upload passes and
            /// stream lookups.
            /// </summary>
            public DateTime Timestamp { get; private set; }
            /// <summary>
            /// Absolute path of the cached payload copy under FileCachePath. It is an empty string
            /// when the JSON lacks it.
            /// </summary>
            public string FilePath { get; set; }
            /// <summary>
            /// Length of the payload when it was cached, narrowed to int. It is reported as the
            /// total in the enqueued event.
            /// </summary>
            public int FileSizeBytes { get; set; }
            /// <summary>
            /// Settable because UploadPendingTasks fills it in later for tasks saved without one.
            /// Null means no URL yet.
            /// </summary>
            public System.Uri URL { get; set; }
            public HTTPUploadMethod HTTPMethod { get; private set; }
            public string ContentType { get; private set; }

            /// <summary>
            /// Name of the master list under UploadJSONPath, holding one wrapper per stored task.
            /// </summary>
            public static readonly string taskListFileName = "master-upload-list.json";

            #region Initialisers
            /// <summary>
            /// Copies identity and transfer settings from the task. FilePath and FileSizeBytes stay
            /// unset until GetPersistedUploadTask caches the payload.
            /// </summary>
            public InternalUploadTaskWrapper(IUploadTask task)
            {
                Identifier = task.Identifier;
                ClassName = task.GetType().FullName;
                Timestamp = task.Timestamp;

                URL = task.URL;
                HTTPMethod = task.HTTPMethod;
                ContentType = task.ContentType;
            }

            /// <summary>
            /// Rebuilds a wrapper from a master-list entry written by ToJSON. Missing fields fall
            /// back to defaults: a missing timestamp becomes tick 0, and a missing contentType
            /// becomes application/octet-stream.
            /// </summary>
            public InternalUploadTaskWrapper(JSONObject json)
            {
                Identifier = json.GetString("identifier");
                ClassName = json.GetString("className");
                Timestamp = new DateTime(json.GetLong("timestamp").GetValueOrDefault());

                FilePath = json.GetString("filePath") ?? ""; // for some reason we persist the filepath as an absolute file path, instead of relative to the app's sandbox

                FileSizeBytes = json.GetInt("fileSizeBytes").GetValueOrDefault();

                var urlStr = json.GetString("url");
                if (urlStr != null)
                {
                    URL = new System.Uri(urlStr);
                }

                // Unlike the other fields, httpMethod is read with .Value and has no fallback
                // value.
                HTTPMethod = (HTTPUploadMethod)json.GetInt("httpMethod").Value;
                ContentType = json.GetString("contentType") ?? "application/octet-stream";
            }
            #endregion

            // Serialisation
            public JSONObject ToJSON()
            {
                // Writes the same keys the JSON constructor reads, so a wrapper survives a save
                // and reload. The timestamp goes out as ticks and the method as its integer value.
                var json = new JSONObject();
                json.SetString("identifier", Identifier);
                json.SetString("className", ClassName);
                json.SetLong("timestamp", Timestamp.Ticks);
                json.SetString("filePath", FilePath);
                json.SetInt("fileSizeBytes", FileSizeBytes);
                json.SetString("url", URL?.ToString());
                json.SetInt("httpMethod", (int)HTTPMethod);
                json.SetString("contentType", ContentType);
                return json;
            }
        }
        #endregion

        #region Static members
        // Created once by the static constructor. It is the sender for every event raised through
        // Binder and the object whose Upload starts transfers.
        private static Uploader _instance;
        // Shared binder returned by OnBind and used for progress events. OnDestroy sets it to
        // null, after which the null-conditional notifiers do nothing.
        public static UploadServiceBinder Binder { get; private set; }
        private static ServiceConnector Connector { get; set; }
        private static PendingUploadObserver UploadObserver { get; set; }
        // Guards reads and writes of the list files and cached payloads. C# locks are reentrant,
        // so a helper that takes it again inside an already locked section does not block.
        private static object fileIOPadlock = new object();
        // Last connectivity state seen by the receiver, used to drop repeated broadcasts of a
        // non-connected state.
        private static NetworkInfo.State lastNetworkState = NetworkInfo.State.Connected;
        private static WeakReference<Context> AppContextRef { get; set; }
        // Held by the connectivity receiver while it clears PendingOperations.
        private static object uploadPadlock = new object();
        private static string CacheDirectory { get; set; }
        // Set by Initialise: UploadJSONPath holds the list files and FileCachePath the .upload
        // payload copies, both under the app cache directory.
        private static string UploadJSONPath { get; set; }
        private static string FileCachePath { get; set; }
        bool isUploading;
        object padlock = new object();
        // Time of the last progress event passed on, used by NotifyUploadProgress to throttle
        // in-progress events.
        static long ticksAtLastInProgressBroadcast = DateTime.UtcNow.Ticks;
        static readonly TimeSpan timeout = TimeSpan.FromMinutes(60);

        static Uploader Instance { get => _instance; }

        /// <summary>
        /// Pending upload operations.
        /// </summary>
        readonly static List<Operation> PendingOperations = new List<Operation>();

        /// <summary>
        /// Whether to allow uploads to occur when no WiFi is available.
        /// </summary>
        public static bool AllowUploadsOnMobileData = true;

        /// <summary>
        /// Current status of the network reachability/connection type.
        /// </summary>
        static NetworkStatus Status { get; set; } = NetworkStatus.ReachableViaCarrierDataNetwork;
        // True on WiFi, or on any reachable network when mobile data is allowed. With
        // AllowUploadsOnMobileData false and Status ReachableViaCarrierDataNetwork, both parts are
        // false, so no upload starts. NotReachable gives false whatever the setting.
        static bool MayUpload { get => (AllowUploadsOnMobileData && Status != NetworkStatus.NotReachable) || Status == NetworkStatus.ReachableViaWiFiNetwork; }

        // Creates the shared instance and binder before any static member is used, so Binder is
        // non-null until OnDestroy clears it.
        static Uploader()
        {
            _instance = new Uploader();
            Binder = new UploadServiceBinder();
        }
        #endregion

        #region Public
        /// <summary>
        /// Retrieve uploads from disk that are pending but not yet uploaded (e.g. in a previous session), reconstructed using reflection to get the appropriate type.
        /// You can use this method to add the retrieved upload tasks into the Uploader queue using the returned task list.
        /// </summary>
        /// <returns>A list of reconstructed upload tasks.</returns>
        public static List<IUploadTask> GetAllPendingUploadTasks()
        {
            // The master list only supplies the set of class names to open. Every entry in each
            // type's file is then turned into a new instance of that type via PopulateFromJSON.
            List<IUploadTask> tasks = new List<IUploadTask>();

            // Retrieve the array of upload tasks
            var taskList = GetTaskListFromFile(UploadJSONPath + "/" + InternalUploadTaskWrapper.taskListFileName)?.Select(obj => new InternalUploadTaskWrapper(obj as JSONObject)).ToList() ?? new List<InternalUploadTaskWrapper>();

            // Collect the classnames to reconstitute assembled upload task files for deserialisation
            HashSet<string> typeNames = new HashSet<string>(taskList.Select(task => task.ClassName));
            // Each distinct class name is visited once, so a type's file is not read twice. Names
            // that AsType returns null for are skipped, and their tasks are left out.
            foreach (var className in typeNames)
            {
                System.Type t = className.AsType();
                if (t == null)
                {
                    continue;
                }
                // This JSON file related to the class stores the task instances serialised in a list
                var listFileName = UploadJSONPath + "/" + className + ".json";
                var typeTasks = GetTaskListFromFile(listFileName)?.Select(obj =>
                {
                    // Needs a public parameterless constructor on the task type. The as cast gives
                    // null for a type that is not an IUploadTask, and PopulateFromJSON is then
                    // skipped.
                    IUploadTask task = Activator.CreateInstance(t) as IUploadTask;
                    task?.PopulateFromJSON(obj as JSONObject);
                    return task;
                }).ToList();
                if (typeTasks == null)
                {
                    typeTasks = new List<IUploadTask>();
                }
                tasks.AddRange(typeTasks);
            }

            return tasks;
        }

        /// <summary>
        /// Retrieve uploads from disk that are pending but not yet uploaded (e.g. in a previous session upload) of a certain type.
        /// </summary>
        /// <returns>A list of reconstructed upload tasks.</returns>
        public static List<T> GetPendingUploadTasksOfType<T>() where T : IUploadTask, new()
        {
            // This file stores the task instances serialised in a list
            var listFileName = UploadJSONPath + "/" + new T().GetType().FullName + ".json";
            // Reads the same <FullName>.json file that GetPersistedUploadTask appends to, so every
            // entry still in that type's list comes back. Completed tasks are absent because
            // RemoveCompletedTaskWithIdentifier deletes them.
            var typeTasks = GetTaskListFromFile(listFileName)?.Select(obj => { var task = new T(); task.PopulateFromJSON(obj as JSONObject); return task; }).ToList();
            if (typeTasks == null)
            {
                typeTasks = new List<T>();
            }
            return typeTasks;
        }

        /// <summary>
        /// Stores a task in the upload queue and starts uploading it.
        /// </summary>
        /// <remarks>
        /// Note that if the device is unreachable, the task will not be immediately uploaded.
        /// </remarks>
        /// <param name="task">Task to add.</param>
        public static void AddUploadTask<T>(T task) where T : IUploadTask
        {
            // Runs off the calling thread so the URL request and disk writes don't block the
            // caller.
            Async.DoInBackground(async () =>
            {
                try
                {
                    // first get the upload url 
                    var url = await task.GetUploadURLAsync();
                    Logger.Debug($"Getting the url for {task.Identifier} was successful: {url}");
                }
                catch
                {
                    // A failed URL fetch is only logged. The task is still persisted, and
                    // UploadPendingTasks later retries the URL for any wrapper whose URL is empty.
                    Logger.Debug($"Getting the url for {task.Identifier} failed");
                }
                finally
                {
                    // Runs whether or not the fetch succeeded: the task is saved to both lists and
                    // its payload cached before the upload starts. An exception here, such as the
                    // null-stream one from GetPersistedUploadTask, ends the background work
                    // without an upload. The per-type entry written first stays on disk.
                    Uploader.UploadTask(Uploader.GetPersistedUploadTask(task));
                }
            });
        }

        /// <summary>
        /// Cancels a task with the given Identifier. Cancelling a task attempts to stop data uploads.
        /// </summary>
        /// <param name="identifier">Identifier.</param>
        public static void CancelUploadTaskWithIdentifier(string identifier)
        {
            Logger.Debug("Cancelling task with identifier: " + identifier);
            // Only the first operation with this identifier is cancelled and dropped from
            // PendingOperations.
            int opIndex = PendingOperations.FindIndex(op => op.Identifier == identifier);
            if (opIndex >= 0)
            {
                var operation = PendingOperations.ElementAtOrDefault(opIndex);
                operation.Cancel();
                PendingOperations.RemoveAt(opIndex);
            }
            // Runs even when no operation was found. A task stored on disk but never started is
            // therefore also removed, along with its cached file.
            RemoveCompletedTaskWithIdentifier(identifier);
        }

        public static Stream RetrieveStreamForUploadTask(IUploadTask task)
        {
            // Sorted newest first, so when the master list holds the identifier more than once,
            // the most recent wrapper's file is read.
            var taskList = GetTaskListFromFile(UploadJSONPath + "/" + InternalUploadTaskWrapper.taskListFileName)?.Select(obj => new InternalUploadTaskWrapper(obj as JSONObject))?.OrderByDescending(iutw => iutw.Timestamp).ToList() ?? new List<InternalUploadTaskWrapper>();
            InternalUploadTaskWrapper taskWrapper = taskList.FirstOrDefault(t => t.Identifier == task.Identifier);
            if (taskWrapper == null)
            {
                return null;
            }
            // Returns an in-memory copy of the cached payload, or null if the .upload file no
            // longer exists.
            return Uploader.RetrieveFileStreamForTask(taskWrapper);
        }
        #endregion

        #region Task Management
        static void UploadPendingTasks()
        {
            Async.DoInBackground(async () =>
            {
                // A pass runs only when PendingOperations is empty and MayUpload is true.
                // Otherwise a Failed event with an empty identifier tells subscribers the uploads
                // were kept.
                if (!(PendingOperations?.Any() ?? false) && MayUpload)
                {
                    var tasks = GetTaskListFromFile(UploadJSONPath + "/" + InternalUploadTaskWrapper.taskListFileName)?.Select(obj => new InternalUploadTaskWrapper(obj as JSONObject))?.OrderByDescending(iutw => iutw.Timestamp).ToList() ?? new List<InternalUploadTaskWrapper>();
                    // The task rebuild and URL fetch happen only when at least one wrapper lacks a
                    // URL.
                    if (tasks.Any(task => string.IsNullOrEmpty(task.URL?.ToString())))
                    {
                        var tasksWithoutUrl = GetAllPendingUploadTasks()?.Where(put => string.IsNullOrEmpty(put.URL?.ToString())).ToList() ?? new List<IUploadTask>();
                        foreach (var taskWithoutUrl in tasksWithoutUrl)
                        {
                            // Pairs each rebuilt task with its wrapper by identifier. A rebuilt
                            // task with no master entry is skipped.
                            var taskWrapper = tasks.FirstOrDefault(iutw => iutw.Identifier == taskWithoutUrl.Identifier);
                            if (taskWrapper != null)
                            {
                                try
                                {
                                    var url = await taskWithoutUrl.GetUploadURLAsync();
                                    // On success the URL goes into the wrapper uploaded below.
                                    // Both the per-type entry and the master entry are also
                                    // replaced on disk, so later passes see the URL.
                                    taskWrapper.URL = url;
                                    UpdateTaskList(taskWithoutUrl.ToJSON(), taskWithoutUrl.GetType().FullName + ".json");
                                    UpdateTaskList(taskWrapper.ToJSON(), InternalUploadTaskWrapper.taskListFileName);
                                }
                                catch
                                {
                                    // A failed fetch only drops the wrapper from this pass. Its
                                    // records stay on disk for a later pass.
                                    tasks.Remove(taskWrapper);
                                }
                            }
                        }
                    }
                    foreach (InternalUploadTaskWrapper task in tasks)
                    {
                        try
                        {
                            // If UploadTask throws, the task's records and cached file are removed
                            // rather than kept for another pass.
                            UploadTask(task);
                        }
                        catch
                        {
                            RemoveCompletedTaskWithIdentifier(task.Identifier);
                        }
                    }
                }
                else
                {
                    Logger.Debug("Could not upload pending tasks: Connectivity status: " + Status.ToString());
                    Binder.Execute(Instance, new ProgressEventArgs(UploadStatus.Failed, 0, 0, "", -1, "Your data connection currently won't let you update any files. Your upload(s) have been saved and will be attempted again when your connection improves.", null));
                }
            });
        }

        static void UploadTask(InternalUploadTaskWrapper task)
        {
            // Checked again per task, since connectivity may have changed after the caller's
            // check.
            if (!MayUpload)
            {
                Logger.Debug("UploadTask: User may not upload data with the current network state: (Status." + Status.ToString() + ")");
                Binder.Execute(Instance, new ProgressEventArgs(UploadStatus.Failed, 0, 0, "", -1, "Your data connection currently won't let you update any files. The upload has been saved and will be attempted again when your connection improves, so there's no need to try again.", null));
                return;
            }
            // A task with no URL is left in storage and reported as Failed with an empty
            // identifier.
            if (string.IsNullOrEmpty(task.URL?.ToString()))
            {
                Logger.Debug("UploadTask: task url is empty, returning early");
                Binder.Execute(Instance, new ProgressEventArgs(UploadStatus.Failed, 0, 0, "", -1, "Your data connection currently won't let you update any files. The upload has been saved and will be attempted again when your connection improves, so there's no need to try again.", null));
                return;
            }

            Logger.Debug("UploadTask: We have a url, uploading now");

            // Upload returns the operation for this wrapper. When it returns null, nothing is
            // subscribed and no enqueued event is sent.
            var operation = Instance.Upload(task);

            if (operation != null)
            {
                // Subscribed before NotifyUploadProgress, so on Complete the records are removed
                // before subscribers hear of it. The invocation list is fixed when the event is
                // raised, so removing NotifyUploadProgress here still lets it receive this final
                // event. This handler itself stays attached.
                operation.Progress += (object sender, ProgressEventArgs e) =>
                {
                    switch (e.Status)
                    {
                        case UploadStatus.Complete:
                            RemoveCompletedTaskWithIdentifier(e.Identifier);
                            operation.Progress -= NotifyUploadProgress;
                            break;
                        case UploadStatus.Cancelled:
                        case UploadStatus.Failed:
                            operation.Progress -= NotifyUploadProgress;
                            break;
                        default:
                            break;
                    }
                };
                operation.Progress += NotifyUploadProgress;
                // Announces the task with its cached size as the total. A 2048-byte payload gives
                // Enqueued with 0 of 2048 bytes.
                NotifyUploadEnqueued(task.Identifier, task.FileSizeBytes);
            }
        }

        // Persists the task in three locked steps and returns the wrapper ready for UploadTask.
        // The per-type list is appended first, then the stream is fetched. Last, the payload is
        // written and the master list appended in one block, so a master entry only appears once
        // its cached file was saved.
        static InternalUploadTaskWrapper GetPersistedUploadTask<T>(T task) where T : IUploadTask
        {
            #region Append task to the master upload JSON object array
            var json = task.ToJSON();

            // prepare the child task to be added to the task all in one list
            var singlePersistenceFileName = task.GetType().FullName + ".json";

            // Each list is read, added to and saved under the file lock, so tasks added at the same
            // time on other threads are not lost.
            lock (fileIOPadlock)
            {
                // A missing file is created empty, so the list is an empty array for the first
                // task of a type.
                var list = GetTaskListFromFile(UploadJSONPath + "/" + singlePersistenceFileName);

                list.AddObject(json);

                // Save the child list to the individual file
                SaveTaskListToFile(list, singlePersistenceFileName);
            }
            #endregion

            #region Append filecache base info to the master upload JSON object array
            Stream s;

            lock (Uploader.fileIOPadlock)
            {
                // A null stream aborts before any master entry or cached file exists, but the
                // per-type entry just written stays.
                s = task.GetFileAsStream();
                if (s == null)
                {
                    Logger.Debug("Invalid stream");
                    throw new NullReferenceException("stream");
                }
            }

            var wrapped = new InternalUploadTaskWrapper(task);
            wrapped.FilePath = FileCachePath + "/" + task.Identifier + ".upload";
            // The length is read before SaveFile closes the stream, and it is narrowed to int.
            wrapped.FileSizeBytes = (int)s.Length;

            lock (fileIOPadlock)
            {
                var masterList = GetTaskListFromFile(UploadJSONPath + "/" + InternalUploadTaskWrapper.taskListFileName); // the master JSON Array

                masterList.AddObject(wrapped.ToJSON()); // add the task to the master JSON Array

                // Copies s from position 0 and closes it. The file lands in FileCachePath, the
                // directory PendingUploadObserver is built to watch for CloseWrite.
                SaveFile(s, wrapped.FilePath);

                SaveTaskListToFile(masterList, InternalUploadTaskWrapper.taskListFileName); // persist the array backup
            }

            #endregion

            return wrapped;
        }

        // Replaces the first entry in UploadJSONPath/filename whose identifier matches. When none
        // matches, the file is left as it was.
        static void UpdateTaskList(JSONObject taskObj, string filename)
        {
            Logger.Debug("UpdateTaskList " + filename);
            // Read, replaced and saved under the file lock, like every change to a list.
            lock (fileIOPadlock)
            {
                var list = GetTaskListFromFile(UploadJSONPath + "/" + filename);
                var identifier = taskObj.GetString("identifier");
                for (int i = 0; i < list.Count(); i++)
                {
                    var obj = list.ElementAtOrDefault(i) as JSONObject;
                    if (obj.GetString("identifier") == identifier)
                    {
                        // Removing and then inserting at i keeps the entry at the same position in
                        // the list.
                        list.Remove(i);
                        list.AddObject(taskObj, i);
                        SaveTaskListToFile(list, filename);
                        return;
                    }
                }
            }
        }

        // Finds the first master entry with this identifier. It removes the matching entry from
        // that task's per-type list, deletes the cached file, then removes the master entry. With
        // no master entry, the per-type list is not touched.
        static void RemoveCompletedTaskWithIdentifier(string identifier)
        {
            Logger.Debug("RemoveCompletedTaskWithIdentifier: " + identifier);
            var listFilePath = UploadJSONPath + "/" + InternalUploadTaskWrapper.taskListFileName;

            // Both lists are changed under the file lock, like every change to a list.
            lock (fileIOPadlock)
            {
                InternalUploadTaskWrapper foundTaskForRemoval = null;
                int foundIndex = -1;
                var masterList = GetTaskListFromFile(listFilePath);
                for (int i = 0; i < masterList?.Count(); i++)
                {
                    var obj = masterList.ElementAtOrDefault(i) as JSONObject;
                    if (obj != null && obj.GetString("identifier") == identifier)
                    {
                        foundTaskForRemoval = new InternalUploadTaskWrapper(obj);
                        foundIndex = i;
                        break;
                    }
                };

                if (foundTaskForRemoval != null)
                {
                    var classListFilePath = UploadJSONPath + "/" + foundTaskForRemoval.ClassName + ".json";
                    var classList = GetTaskListFromFile(classListFilePath);
                    for (int i = 0; i < classList?.Count(); i++)
                    {
                        var obj = classList.ElementAtOrDefault(i) as JSONObject;
                        if (obj != null && obj.GetString("identifier") == foundTaskForRemoval.Identifier)
                        {
                            // Deletes the cached .upload file, whose path lives in the master
                            // wrapper.
                            RemoveFile(foundTaskForRemoval.FilePath);
                            classList.Remove(i);
                            break;
                        }
                    }
                    // Written back even when no per-type entry matched; the cached file is deleted
                    // only when one did.
                    SaveTaskListToFile(classList, foundTaskForRemoval.ClassName + ".json");
                }

                if (foundIndex >= 0)
                {
                    masterList.Remove(foundIndex);
                    SaveTaskListToFile(masterList, InternalUploadTaskWrapper.taskListFileName);
                }
            }
        }
        #endregion

        #region File Management
        // Reads the whole cached file into a MemoryStream under the lock. The caller gets a copy
        // apart from the file, with its position at 0.
        static Stream RetrieveFileStreamForTask(InternalUploadTaskWrapper taskWrapper)
        {
            // check if path exist
            lock (fileIOPadlock)
            {
                FileInfo fi = new FileInfo(taskWrapper.FilePath);
                if (fi.Exists)
                {
                    MemoryStream ms = new MemoryStream();
                    using (var stream = fi.OpenRead())
                    {
                        // SetLength sizes the buffer so that GetBuffer can be filled directly. The
                        // length is cast to int.
                        ms.SetLength(stream.Length);
                        stream.Read(ms.GetBuffer(), 0, (int)stream.Length);
                    }

                    return ms;
                }

                return null;
            }
        }

        // Writes the stream's full contents from position 0 and then closes it, so the caller
        // cannot use the stream afterwards.
        static void SaveFile(Stream fileStream, string filePath)
        {
            lock (fileIOPadlock)
            {
                // if file not exist, create new file
                // if file exist, write over it
                FileInfo fi = new FileInfo(filePath);
                // Creates the target directory on the first save.
                if (!fi.Directory.Exists)
                {
                    fi.Directory.Create();
                }

                // Create truncates an existing file, so no old tail bytes stay behind a shorter
                // payload.
                using (var file = File.Create(filePath))
                {
                    fileStream.Position = 0;
                    fileStream.CopyTo(file);
                    Logger.Debug("Saved file: " + filePath);
                }
                //reset the position, so the stream can be read properly
                fileStream.Position = 0;
                fileStream.Close();
            }
        }

        // Null paths and missing files are ignored, so removing the same task twice does nothing
        // the second time.
        static void RemoveFile(string filePath)
        {
            // if path of the given upload is existing, then remove the file
            lock (fileIOPadlock)
            {
                if (filePath != null && File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
        }

        // Takes a full path, unlike SaveTaskListToFile, which takes a bare name. It returns the
        // parsed array, or an empty one for an empty file. For a missing file it creates the
        // directory and an empty file, then returns an empty array.
        static JSONArray GetTaskListFromFile(string filePath)
        {
            // read file, deserialise content and return tasks
            // if file not found, create new file
            lock (fileIOPadlock)
            {
                JSONArray taskList = new JSONArray();
                FileInfo fi = new FileInfo(filePath);
                if (fi.Exists)
                {
                    using (StreamReader reader = new StreamReader(filePath))
                    {
                        var text = reader.ReadToEnd();
                        if (!string.IsNullOrEmpty(text))
                        {
                            taskList = JSONArray.Parse(text);
                        }
                        return taskList;
                    }
                }
                //else create new file
                // create directory if not existed
                if (!fi.Directory.Exists)
                {
                    fi.Directory.Create();
                }
                // Creating the file here means later reads find it, and its empty text gives an
                // empty array.
                using (File.CreateText(filePath))
                {
                }
                return taskList;
            }
        }

        // Overwrites the whole list file with the array's JSON. fileName is joined to
        // UploadJSONPath.
        static void SaveTaskListToFile(JSONArray taskList, string fileName)
        {
            var filePath = UploadJSONPath + "/" + fileName;
            lock (fileIOPadlock)
            {
                using (StreamWriter writer = File.CreateText(filePath))
                {
                    writer.WriteLine(taskList.ToJSONString());
                }
            }
        }
        #endregion

        // Also used by the static constructor to build the shared instance.
        public Uploader() : base("app.syreto.android.uploader")
        {

        }

        #region Initialisation
        // Must run before any other static member touches storage. It sets the cache paths every
        // file helper builds on, creates the connector and observer, starts the service and waits
        // for the bind. Only a weak reference to the context is kept.
        public static async Task Initialise(Context applicationContext)
        {
            AppContextRef = new WeakReference<Context>(applicationContext);

            CacheDirectory = applicationContext.CacheDir.AbsolutePath;
            UploadJSONPath = CacheDirectory + "/PendingTasks";
            FileCachePath = CacheDirectory + "/PendingFileUploads";

            var intent = new Intent(applicationContext, typeof(Uploader));

            Connector = new ServiceConnector();

            // Built to report CloseWrite events in FileCachePath, where payload copies are
            // written.
            UploadObserver = new PendingUploadObserver(FileCachePath);

            AppContextRef.Get<Context>()?.StartService(intent);

            await Uploader.Bind();
        }

        public static void Unbind()
        {
            // Stops the file observer before unbinding the shared connector.
            Uploader.UploadObserver?.StopWatching();
            Uploader.AppContextRef.Get<Context>()?.UnbindService(Uploader.Connector);
        }

        // Binds with a fresh connector only when the shared binder isn't marked bound. It then
        // polls IsBound every 50 ms up to 50 times, waiting at most about 2.5 seconds, and returns
        // whether or not binding succeeded.
        public static async Task Bind()
        {
            var intent = new Intent(Uploader.AppContextRef.Get<Context>(), typeof(Uploader));

            if (Uploader.Binder == null || !(Uploader.Binder?.IsBound ?? false))
            {
                Uploader.Connector = new ServiceConnector();
                Uploader.AppContextRef.Get<Context>()?.BindService(intent, Uploader.Connector, Android.Content.Bind.NotForeground);
            }

            int i = 0;
            while (!(Uploader.Binder?.IsBound ?? false) && i < 50)
            {
                await Task.Delay(50);
                i++;
            }
        }
        #endregion

        #region Triggering
        // Starts the service, whose OnHandleIntent runs an upload pass, and rebinds when the
        // binder isn't marked bound. That bind is not awaited.
        static void TriggerUploads()
        {
            var intent = new Intent(Uploader.AppContextRef.Get<Context>(), typeof(Uploader));
            Uploader.AppContextRef.Get<Context>().StartService(intent);

            // Ensure bound to appropriate context
            if (!(Uploader.Binder?.IsBound ?? false))
            {
                Uploader.Bind();
            }
        }
        #endregion

        // start the upload immediately
        // Do background fetch on intent
        protected override void OnHandleIntent(Intent intent)
        {
            // Each intent the service handles runs a pass over the stored tasks.
            UploadPendingTasks();
        }

        public override IBinder OnBind(Intent intent)
        {
            // Every client gets the same static binder.
            return Binder;
        }

        #region Classes
        // Keeps Binder.IsBound in step with the connection. Bind and TriggerUploads use that flag
        // to decide whether to bind again.
        class ServiceConnector : Java.Lang.Object, IServiceConnection
        {
            public void OnServiceConnected(ComponentName name, IBinder service)
            {
                var binder = service as UploadServiceBinder;
                if (binder != null)
                {
                    // Only an UploadServiceBinder is marked; any other IBinder is ignored.
                    binder.IsBound = true;
                }
            }

            public void OnServiceDisconnected(ComponentName name)
            {
                // Clears the flag on the static binder, which may already be null after OnDestroy.
                if (Binder != null)
                {
                    Binder.IsBound = false;
                }
            }
        }

        // Calls TriggerUploads for each CloseWrite event it reports, whichever file was written.
        class PendingUploadObserver : FileObserver
        {
            public PendingUploadObserver(string watchDirectoryPath)
                : base(watchDirectoryPath, FileObserverEvents.CloseWrite)
            {

            }

            public override void OnEvent([GeneratedEnum] FileObserverEvents e, string path)
            {
                Uploader.TriggerUploads();
            }
        }

        [BroadcastReceiver(Enabled = true)]
        [IntentFilter(new String[] { "android.net.conn.CONNECTIVITY_CHANGE" })]
        class BackgroundConnectivityReceiver : BroadcastReceiver
        {
            public override void OnReceive(Context context, Intent intent)
            {
                Logger.Debug("ConnectivityReceiver Received broadcast");
                // The state is read from the broadcast's networkInfo extra, while the WiFi check
                // uses the system's active network.
                NetworkInfo networkInfo = (NetworkInfo)intent.Extras.GetParcelable("networkInfo");
                NetworkInfo.State state = networkInfo.GetState();
                ConnectivityManager connectivityManager = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
                NetworkInfo activeNetInfo = connectivityManager.ActiveNetworkInfo;
                bool isWiFi = activeNetInfo?.Type == ConnectivityType.Wifi;

                // Stop mass notifications on different API levels
                if (Uploader.lastNetworkState == state && Uploader.lastNetworkState != NetworkInfo.State.Connected)
                {
                    // A repeat of the same non-connected state is ignored, but Connected always
                    // passes. Disconnected followed by Disconnected drops the second, while
                    // Connected twice handles both, so a move between WiFi and mobile data still
                    // updates Status.
                    return;
                }

                // Otherwise handle stuff
                Uploader.lastNetworkState = state;

                if (state == NetworkInfo.State.Connected)
                {
                    // Connected maps to WiFi or carrier data by the active network type. Any other
                    // state makes Status NotReachable.
                    Status = isWiFi ? NetworkStatus.ReachableViaWiFiNetwork : NetworkStatus.ReachableViaCarrierDataNetwork;
                }
                else
                {
                    Status = NetworkStatus.NotReachable;
                }

                // hack: as services are broken on latest androids, this wakes up the app on connectivity change via broadcast receiver
                if ((Uploader.Status == NetworkStatus.ReachableViaCarrierDataNetwork && Uploader.AllowUploadsOnMobileData) || Uploader.Status == NetworkStatus.ReachableViaWiFiNetwork)
                {
                    // we're re-uploading pending tasks, so remove any pending operations
                    lock (Uploader.uploadPadlock)
                    {
                        // Clearing the list lets UploadPendingTasks pass its empty-queue check, so
                        // every stored task is sent again. The operations are dropped from the
                        // list, not cancelled.
                        Uploader.PendingOperations.Clear();
                    }
                    // Reached under the same condition as MayUpload, so a pass is started only
                    // when it would be allowed to upload.
                    Uploader.TriggerUploads();
                }
            }
        }

        // Streams data to OkHttp in chunks and reports cumulative bytes sent after each one.
        // ContentLength comes from data.Length, so the stream must support Length.
        sealed class ProgressUploadBody : RequestBody
        {
            Stream data;
            string contentType;
            int bufferSize;
            Action<long, Exception> progressListener;

            public ProgressUploadBody(Stream data, string contentType, int bufferSize, Action<long, Exception> progressListener)
            {
                this.data = data;
                this.contentType = contentType;
                this.bufferSize = bufferSize;
                this.progressListener = progressListener;
            }

            public override long ContentLength()
            {
                return data.Length;
            }

            public override MediaType ContentType()
            {
                return MediaType.Parse(contentType);
            }

            public override void WriteTo(IBufferedSink sink)
            {
                ISource source = null;
                long bytesSent = 0;
                try
                {
                    // Rewinding lets the body be written again from the start if it is written
                    // more than once.
                    data.Position = 0;
                    source = OkIO.Source(data);
                    long readCount;
                    // Each read moves up to bufferSize bytes into the sink's buffer, and -1 marks
                    // the end. Flushing per chunk keeps the reported count close to what has left
                    // the buffer. With 10,000 bytes and a 4,096 buffer, full reads would report
                    // 4096, 8192, then 10000.
                    while ((readCount = source.Read(sink.Buffer, bufferSize)) != -1)
                    {
                        bytesSent += readCount;
                        sink.Flush();
                        progressListener?.Invoke(bytesSent, null);
                    }
                }
                catch (Exception ex)
                {
                    // Errors go to the listener with the count reached so far and are not
                    // rethrown, so the caller learns of failure only through the listener.
                    progressListener?.Invoke(bytesSent, ex);
                }
                finally
                {
                    try
                    {
                        source.Close();
                    }
                    catch (Exception ex)
                    {
                        Log.Warning("Couldn't close upload source.", ex);
                    }
                }
            }
        }

        // Every CreateSocket overload returns a socket whose SO_SNDBUF is set to bufferSize.
        sealed class RestrictedSocketFactory : Javax.Net.SocketFactory
        {
            int bufferSize;

            public RestrictedSocketFactory(int bufferSize)
            {
                this.bufferSize = bufferSize;
                try
                {
                    // Builds a throwaway, unconnected socket only to log the default send buffer
                    // size.
                    Log.Warning($"Changing SO_SNDBUF on new sockets from {new Java.Net.Socket().SendBufferSize} to {bufferSize}.");
                }
                catch (Java.Net.SocketException ex)
                {
                    Log.Warning("Failed to create socket from RestrictedSocketFactory.", ex);
                }
            }

            public override Java.Net.Socket CreateSocket()
            {
                return UpdateSendBufferSize(new Java.Net.Socket());
            }

            public override Java.Net.Socket CreateSocket(string host, int port)
            {
                return UpdateSendBufferSize(new Java.Net.Socket(host, port));
            }

            public override Java.Net.Socket CreateSocket(string host, int port, Java.Net.InetAddress localHost, int localPort)
            {
                return UpdateSendBufferSize(new Java.Net.Socket(host, port, localHost, localPort));
            }

            public override Java.Net.Socket CreateSocket(Java.Net.InetAddress host, int port)
            {
                return UpdateSendBufferSize(new Java.Net.Socket(host, port));
            }

            public override Java.Net.Socket CreateSocket(Java.Net.InetAddress address, int port, Java.Net.InetAddress localAddress, int localPort)
            {
                return UpdateSendBufferSize(new Java.Net.Socket(address, port, localAddress, localPort));
            }

            Java.Net.Socket UpdateSendBufferSize(Java.Net.Socket socket)
            {
                socket.SendBufferSize = bufferSize;
                return socket;
            }
        }
        #endregion

        #region Notifiers/HandlerMap

        // Drops subscribers and the shared binder before the base teardown. Later notifications
        // through Binder?. are skipped.
        public override void OnDestroy()
        {
            Binder?.RemoveSubscribers();

            Binder = null;

            base.OnDestroy();
        }

        static void NotifyUploadProgress(object sender, ProgressEventArgs e)
        {
            // Milliseconds since the last event passed on. In-progress events pass only after more
            // than 60 ms or above 99%, and any other status always passes. An InProgress 40% event
            // 30 ms after the last is dropped, while Complete is sent at once.
            var elapsedMs = (DateTime.UtcNow.Ticks - Uploader.ticksAtLastInProgressBroadcast) / TimeSpan.TicksPerMillisecond;
            if (elapsedMs > 60 || (e != null && e.PercentComplete > 99) || e?.Status != UploadStatus.InProgress)
            {
                Logger.Debug($"Uploader.NotifyUploadProgress\t({e?.Identifier}): {e?.BytesSent} / {e?.TotalBytes} ({e?.PercentComplete}%)");
                if (e?.Status == UploadStatus.Failed)
                {
                    Logger.Debug($"\tFailed: {e?.ResponseStatusCode} {e?.ResponseText}");
                }
                // Reset only when an event is passed on, so dropped events don't move the window
                // forward.
                ticksAtLastInProgressBroadcast = DateTime.UtcNow.Ticks;

                Binder?.Execute(Instance, e);
            }
        }

        static void NotifyUploadEnqueued(string identifier, long totalBytes)
        {
            // Enqueued with 0 bytes sent out of totalBytes. It goes straight to subscribers
            // without the progress throttle.
            var e = new ProgressEventArgs(UploadStatus.Enqueued, 0, totalBytes, identifier, -1, null, null);
            Binder?.Execute(Instance, e);
        }
        #endregion
    }
}
