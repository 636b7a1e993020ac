/*
 * Lets the user name a sharing circle, choose who may add content, and drop photos and videos onto
 * a gallery or list panel. Dropped entries are split by FilterFolders and FilterValidFiles.
 * Folders become AutoPublishFolder entries, and valid files go to a worker thread running
 * UpdateGalleryAndListAndCircleInfo. That thread builds one GalleryFileMetadata per new path and
 * keys it in mUniqueFilesAdded by trimmed, lowercased path. It then uses Invoke to add the
 * metadata to the wizard's circle (or a local list) and to add a list row and a gallery tile. Both
 * controls share the metadata's UniqueName, so delete and edit handlers can find each other's
 * control by that key.
 */
namespace Gartelix.Client.Gallery
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Galvilix.Utility;

    public class CreateSharingCircleCtrl : UserControl
    {
        /// <summary>
        /// Counter behind UniqueName; pre-incremented, so the first file is "File1", and
        /// ClearImages does not reset it.
        /// </summary>
        private int mFileIndex;
        /// <summary>
        /// Designed height of the list header panel, captured before ShowGalleryView collapses
        /// panel5 to 0 so ShowListView can restore it.
        /// </summary>
        private int mPanel5height;
        private IContainer components = null;
        private Panel panel1;
        private Button btnAddFiles;
        private Button btnGalleryView;
        private Button btnListView;
        private Panel panel2;
        private Panel panel4;
        private Panel panel5;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        /// <summary>
        /// Read only in the Load handler, so it must be set before the control loads to have any
        /// effect.
        /// </summary>
        public bool IsForModifyShare = false;
        /// <summary>
        /// Keys are trimmed, lowercased full paths and values are the GalleryFileMetadata built for
        /// them; it drives duplicate detection and whether the drag-and-drop hint is shown.
        /// </summary>
        public Hashtable mUniqueFilesAdded = new Hashtable();
        /// <summary>
        /// Used only when the control is not hosted in GalleryCreateShareWizard; created on first
        /// add, so GalleryFileMetadataList returns null until then.
        /// </summary>
        private List<GalleryFileMetadata> mGalleryFileMetadataList;
        public Thread AddMediaThread = null;
        private EmbosedLabel embosedLabel4;
        private EmbosedLabel embosedLabel2;
        private EmbosedLabel embosedLabel1;
        /// <summary>
        /// A single form instance is reused for every file-details dialog opened from the gallery
        /// or list.
        /// </summary>
        private FileUpdateForm mFileUpdateForm = new FileUpdateForm();
        private TextBox textBox1;
        private Panel mListViewPanel;
        private EmbosedLabel embosedLabel3;
        private ToolTip mToolTip;
        private EmbosedLabel embosedLabel5;
        private EmbosedLabel embosedLabel6;
        private EmbosedLabel embosedLabel7;
        private PictureBox mTooltipPictureBox;
        private EmbosedLabel embosedLabel8;
        private Panel panel3;
        private PictureBox mAddPictureBox;
        private PictureBox mGalleryPictureBox;
        private PictureBox mListPictureBox;
        private PictureBox pictureBox2;
        private FlowLayoutPanel mGalleryViewPanel;
        private EmbosedLabel mDragAndDropText;
        private EmbosedLabel embosedLabel9;
        private EmbosedLabel embosedLabel10;
        /// <summary>
        /// One entry per dropped folder, added in DragAndDropFiles; DeleteFileFromUniqueList clears
        /// the AutoPublish flag of matching entries.
        /// </summary>
        private List<AutoPublishFolder> _mAutoPublishFolderList = new List<AutoPublishFolder>();
        public List<AutoPublishFolder> AutoPublishFolderList 
        {
            get { return this._mAutoPublishFolderList; } 
            set { this._mAutoPublishFolderList = value; }
        }
       
        public List<GalleryFileMetadata> GalleryFileMetadataList
        {
            get { return this.mGalleryFileMetadataList; }
        }

        /// <summary>
        /// InitializeComponent must run first because the next lines touch designer controls. The
        /// panel5 height is saved before ShowGalleryView sets it to 0; otherwise list view would
        /// restore a zero-height header.
        /// </summary>
        public CreateSharingCircleCtrl()
        {
            this.InitializeComponent();
            this.ShowDragAndDropText(true);
            this.mPanel5height = this.panel5.Height;            
            this.ShowGalleryView();
        }

        /// <summary>
        /// Normalizes the path exactly as UpdateGalleryAndListAndCircleInfo does, so "C:\Pics\A.jpg
        /// " and "c:\pics\a.jpg" hit the same key. Null, empty or unknown paths do nothing. After
        /// removal, any folder whose normalized name starts the key loses AutoPublish; e.g. folder
        /// "C:\Pics" matches key "c:\pics\a.jpg".
        /// </summary>
        public void DeleteFileFromUniqueList(string file)
        {
            if (!string.IsNullOrEmpty(file) && this.mUniqueFilesAdded != null && this.mUniqueFilesAdded.Count > 0 && this.mUniqueFilesAdded.ContainsKey(file.Trim().ToLower()))
            {
                string key = file.Trim().ToLower();
                this.mUniqueFilesAdded.Remove(key);

                //reset autopublish flag for folders that contain the deleted file path
                string folderToMatch;
                foreach (AutoPublishFolder folder in this.AutoPublishFolderList)
                {
                    folderToMatch = folder.FolderName.Trim().ToLower();

                    if (key.StartsWith(folderToMatch))
                    {
                        folder.AutoPublish = false;
                    }
                }
            }
        }

        /// <summary>
        /// The designer places the hint at (501, 378) outside the drop panels, so every call moves
        /// it to (100, 225) before toggling it. It touches controls directly and must run on the UI
        /// thread.
        /// </summary>
        private void ShowDragAndDropText(bool b)
        {
            this.mDragAndDropText.Location = new Point(100, 225);
            this.mDragAndDropText.Visible = b;
        }

        /// <summary>
        /// Returns the text as typed; textBox1_TextChanged has already stripped disallowed
        /// characters.
        /// </summary>
        public string GetShareName()
        {
            string text = this.textBox1.Text;
            return text;
        }

        /// <summary>
        /// The designer hides this button; the same action is reached through mAddPictureBox_Click.
        /// </summary>
        private void btnAddFiles_Click(object sender, EventArgs e)
        {
            try
            {
                this.OpenFolderDialogForSelectShareFiles();
            }
            catch (Exception exception)
            {
                Galvilix.Utility.DBG.ERROR(exception.ToString());
            }
        }

        /// <summary>
        /// Opens no dialog and returns nothing: it launches Explorer at the path SpecialPaths
        /// resolves for "[MyPictures]", and files come back only when the user drags them onto the
        /// panels. Failures are logged.
        /// </summary>
        public void OpenFolderDialogForSelectShareFiles()
        {
            try
            {
                System.Diagnostics.Process.Start("explorer.exe", SpecialPaths.GetSpecialPath("[MyPictures]"));
            }
            catch (Exception exception)
            {
                Galvilix.Utility.DBG.ERROR(exception.ToString());
            }
        }

        /// <summary>
        /// Keeps, in input order, only the entries that exist as directories; files are dropped
        /// here and handled by FilterValidFiles.
        /// </summary>
        private ArrayList FilterFolders(string[] folders)
        {
            ArrayList list = new ArrayList();
            foreach (string str in folders)
            {
                if (System.IO.Directory.Exists(str))
                {
                    list.Add(str);
                }
            }
            return list;
        }

        /// <summary>
        /// Walks the tree breadth-first with a queue instead of one recursive GetFiles call, so a
        /// folder that throws is logged and skipped while the others are still listed. Files of the
        /// root come first, then each level below. An unreadable root gives an empty array.
        /// </summary>
        internal static string[] GetFilesInReadableFolders(string root)
        {
            List<string> result = new List<string>();
            Queue<string> pending = new Queue<string>();
            pending.Enqueue(root);
            while (pending.Count > 0)
            {
                string dir = pending.Dequeue();
                try
                {
                    result.AddRange(System.IO.Directory.GetFiles(dir));
                    foreach (string sub in System.IO.Directory.GetDirectories(dir))
                    {
                        pending.Enqueue(sub);
                    }
                }
                catch (Exception exception)
                {
                    Galvilix.Utility.DBG.ERROR(exception.ToString());
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// A directory entry expands to all files beneath it; any other entry is checked as a file.
        /// Either way a path is kept only if its name does not start with '.' and "*" plus its
        /// lowercased extension is found in the wizard's extension list. For example,
        /// "C:\a\Photo.JPG" is looked up as "*.jpg".
        /// </summary>
        private ArrayList FilterValidFiles(string[] filesList)
        {
            ArrayList list = new ArrayList();
            foreach (string str in filesList)
            {
                if (System.IO.Directory.Exists(str))
                {
                    string[] files = GetFilesInReadableFolders(str);
                    if ((files != null) && (files.Length > 0))
                    {
                        foreach (string str2 in files)
                        {
                            if (!System.IO.Path.GetFileName(str2).StartsWith("."))
                            {
                                string item = "*" + System.IO.Path.GetExtension(str2).ToLower();
                                if ((GalleryCreateShareWizard.GetFileExtensions().IndexOf(item) != -1) && !System.IO.Path.GetFileName(str2).StartsWith("."))
                                {
                                    list.Add(str2);
                                }
                            }
                        }
                    }
                }
                else
                {
                    string str4 = "*" + System.IO.Path.GetExtension(str).ToLower();
                    if ((GalleryCreateShareWizard.GetFileExtensions().IndexOf(str4) != -1) && !System.IO.Path.GetFileName(str).StartsWith("."))
                    {
                        list.Add(str);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Marshals ShowDragAndDropText to the UI thread when called from the worker thread in
        /// UpdateGalleryAndListAndCircleInfo; exceptions are logged.
        /// </summary>
        private void ShowDragDropText(bool b)
        {
            MethodInvoker method = null;
            try
            {
                if (this.InvokeRequired)
                {
                    if (method == null)
                    {
                        method = delegate
                        {
                            this.ShowDragAndDropText(b);
                        };
                    }
                    this.Invoke(method);
                }
                else
                {
                    this.ShowDragAndDropText(b);
                }
            }
            catch (Exception exception)
            {
                Galvilix.Utility.DBG.ERROR(exception.ToString());
            }
        }
        /// <summary>
        /// Runs on the worker thread started by DragAndDropFiles, with the filtered ArrayList as
        /// its argument. The try block wraps the whole loop, so an exception on one file is logged
        /// and stops processing of the files after it. Paths already in mUniqueFilesAdded are
        /// skipped.
        /// </summary>
        private void UpdateGalleryAndListAndCircleInfo(object droppedItems)
        {
            this.ShowDragDropText(false);
            try
            {                
                ArrayList files = droppedItems as ArrayList;

                var imageExtensions = GalleryCreateShareWizard.GetFileExtensions(FileType.IMAGE);
                var videoExtensions = GalleryCreateShareWizard.GetFileExtensions(FileType.VIDEO);

                foreach (string file in files)
                {
                    // Same normalization as DeleteFileFromUniqueList, so a path re-dropped with
                    // different case or padding is not added twice.
                    if (!this.mUniqueFilesAdded.ContainsKey(file.Trim().ToLower()))
                    {                        
                        GalleryFileMetadata gm = new GalleryFileMetadata();
                        gm.FileName = file;
                        string fileExtension = System.IO.Path.GetExtension(file).ToLower();

                        gm.Tags = null;
                        gm.Title = String.Empty;
                        gm.Description = String.Empty;

                        // Only .jpg and .jpeg files are read for embedded Keywords and Title;
                        // every other file keeps null Tags and an empty Title and Description.
                        if (fileExtension == ".jpg" || fileExtension == ".jpeg")
                        {
                            var desc = new ImageTaggingInfo(file);

                            if (desc.HasTagInformation)
                            {
                                if (desc.Keywords != null && !desc.Keywords.Equals(String.Empty))
                                {
                                    gm.Tags = desc.Keywords;
                                }
                                if (desc.Title != null && !desc.Title.Equals(String.Empty))
                                {
                                    gm.Title = desc.Title;
                                }
                            }
                        }

                        // Any extension not in the image list is marked VIDEO.
                        if (imageExtensions.Contains("*" + fileExtension))
                        {
                            gm.FileType = FileType.IMAGE;
                            gm.FileExtension = fileExtension;
                        }
                        else
                        {
                            gm.FileType = FileType.VIDEO;
                            gm.FileExtension = fileExtension;
                        }
                        gm.FolderName = System.IO.Path.GetDirectoryName(file);
                        gm.SubFolders = true;
                        // The name doubles as the Controls key of both the list row and the
                        // gallery tile, which the delete and edit handlers rely on.
                        gm.UniqueName = "File" + (++this.mFileIndex).ToString();
                        // Recorded before the controls exist, so the duplicate check covers the
                        // file even while its UI is still being added.
                        this.mUniqueFilesAdded[file.Trim().ToLower()] = gm;

                        // Metadata is stored first, then the list row (built here on the worker
                        // thread), then the gallery tile; each step marshals itself to the UI
                        // thread.
                        this.AddFileGalleryMetadataToSharingCircleInfo(gm);
                        FileListItemCtrl gfi = new FileListItemCtrl(gm);
                        gfi.Name = gm.UniqueName;                    
                        gfi.OnDeleteFileItem += new DeleteFileItemHandler(this.gfi_OnDeleteFileItem);
                        gfi.OnWizardFileItemClicked += new WizardFileItemClickHandler(this.gfi_OnWizardFileItemClicked);
                        this.AddGalleryFileListItemToListPanel(gfi);
                                        
                        this.AddGalleryFileListItemGalleryPanel(gm);                        
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            catch (Exception exception)
            {
                Galvilix.Utility.DBG.ERROR(exception.ToString());
            }
        }

        /// <summary>
        /// Inside the wizard, the metadata is appended to the circle object from
        /// GetReferenceObject. Otherwise it goes to mGalleryFileMetadataList, created on first use.
        /// Both branches do the same work; the first runs via Invoke when called off the UI thread.
        /// </summary>
        private void AddFileGalleryMetadataToSharingCircleInfo(GalleryFileMetadata gm)
        {
            MethodInvoker method = null;
            try
            {
                if (this.InvokeRequired)
                {
                    if (method == null)
                    {
                        method = delegate
                        {
                            GalleryCreateShareWizard wiz = null;
                            if (this.ParentForm is GalleryCreateShareWizard)
                            {
                                wiz = (GalleryCreateShareWizard)this.ParentForm;
                                Gartelix.Client.Gallery.GalleryCreateSharingCircle s = wiz.GetReferenceObject();
                                s.SharingCircleMetadata.Add(gm);
                            }
                            else
                            {
                                if (this.mGalleryFileMetadataList == null)
                                {
                                    this.mGalleryFileMetadataList = new List<GalleryFileMetadata>();
                                }
                                this.mGalleryFileMetadataList.Add(gm);
                            }
                        };
                    }
                    this.Invoke(method);
                }
                else if (this.ParentForm is GalleryCreateShareWizard)
                {
                    GalleryCreateShareWizard wiz = (GalleryCreateShareWizard)this.ParentForm;
                    Gartelix.Client.Gallery.GalleryCreateSharingCircle s = wiz.GetReferenceObject();
                    s.SharingCircleMetadata.Add(gm);
                }
                else
                {
                    if (this.mGalleryFileMetadataList == null)
                    {
                        this.mGalleryFileMetadataList = new List<GalleryFileMetadata>();
                    }
                    this.mGalleryFileMetadataList.Add(gm);
                }
            }
            catch (Exception exception)
            {
                Galvilix.Utility.DBG.ERROR(exception.ToString());
            }
        }

        /// <summary>
        /// Docks the row at the top of the list panel, marshalled to the UI thread when needed;
        /// errors are logged.
        /// </summary>
        private void AddGalleryFileListItemToListPanel(FileListItemCtrl gfi)
        {
            MethodInvoker method = null;
            try
            {
                if (this.InvokeRequired)
                {
                    if (method == null)
                    {
                        method = delegate
                        {
                            gfi.Dock = DockStyle.Top;
                            this.mListViewPanel.Controls.Add(gfi);
                        };
                    }
                    this.Invoke(method);
                }
                else
                {
                    gfi.Dock = DockStyle.Top;
                    this.mListViewPanel.Controls.Add(gfi);
                }
            }
            catch (Exception exception)
            {
                Galvilix.Utility.DBG.ERROR(exception.ToString());
            }
        }

        /// <summary>
        /// Unlike the list row, the gallery tile is constructed inside the delegate, so on the
        /// Invoke path it is created on the UI thread. Its Name is the metadata's UniqueName.
        /// </summary>
        private void AddGalleryFileListItemGalleryPanel(GalleryFileMetadata gm)
        {
            MethodInvoker method = null;
            try
            {
                if (this.InvokeRequired)
                {
                    if (method == null)
                    {
                        method = delegate
                        {
                            FileImageItemCtrl ctrl = new FileImageItemCtrl(gm);
                            ctrl.Name = gm.UniqueName;                        
                            ctrl.OnDeleteFileItem += new DeleteFileItemHandler(this.ctrl_OnDeleteFileItem);
                            ctrl.OnWizardFileItemClicked += new WizardFileItemClickHandler(this.ctrl_OnWizardFileItemClicked);
                            this.mGalleryViewPanel.Controls.Add(ctrl);
                        };
                    }
                    this.Invoke(method);
                }
                else
                {
                    FileImageItemCtrl ctrl = new FileImageItemCtrl(gm);
                    ctrl.Name = gm.UniqueName;
                    ctrl.OnDeleteFileItem += new DeleteFileItemHandler(this.ctrl_OnDeleteFileItem);
                    ctrl.OnWizardFileItemClicked += new WizardFileItemClickHandler(this.ctrl_OnWizardFileItemClicked);
                    this.mGalleryViewPanel.Controls.Add(ctrl);
                }
            }
            catch (Exception exception)
            {
                Galvilix.Utility.DBG.ERROR(exception.ToString());
            }
        }

        /// <summary>
        /// Opens the shared details form modally at the click position, passing gm by reference.
        /// Afterwards it looks up the list row with the same UniqueName and refreshes its Tags and
        /// Title, so that row must exist. The edited values are then written to the file and tag
        /// database.
        /// </summary>
        private void ctrl_OnWizardFileItemClicked(object sender, Point position, GalleryFileMetadata gm)
        {
            mFileUpdateForm.ShowFileDetails(ref gm);
            mFileUpdateForm.Location = position;
            mFileUpdateForm.ShowDialog(this);

            FileListItemCtrl listCtrl = (FileListItemCtrl)this.mListViewPanel.Controls[gm.UniqueName];
            listCtrl.UpdateMetadata(gm.Tags, gm.Title);

            UpdateUserMetaDataToFile(gm);           
        }

        /// <summary>
        /// Same flow as ctrl_OnWizardFileItemClicked, raised by a list row instead of a gallery
        /// tile.
        /// </summary>
        private void gfi_OnWizardFileItemClicked(object sender, Point position, GalleryFileMetadata gm)
        {
            mFileUpdateForm.ShowFileDetails(ref gm);
            mFileUpdateForm.Location = position;
            mFileUpdateForm.ShowDialog(this);

            FileListItemCtrl listCtrl = (FileListItemCtrl)this.mListViewPanel.Controls[gm.UniqueName];
            listCtrl.UpdateMetadata(gm.Tags, gm.Title);

            UpdateUserMetaDataToFile(gm);
        }

        /// <summary>
        /// Handles each non-empty field (Tags, Title, Description) in turn. If the extension maps
        /// to an image type, the value is embedded in the file with the JPEG writers. The value is
        /// always stored in TaggingDB as a pair of value and field name, e.g. { tags, "Keywords" }.
        /// An exception logs only its message and skips the remaining fields.
        /// </summary>
        private void UpdateUserMetaDataToFile(GalleryFileMetadata g)
        {
            try
            {
                string ext = Path.GetExtension(g.FileName);
                if (!String.IsNullOrEmpty(g.Tags))
                {
                    if (TaggingDBExtensionHelper.GetFileType(ext.ToLower()) == FileAppType.IMAGE)
                    {
                        TagEmbedder.WriteKeywordJPEG(g.FileName, g.Tags);
                    }
            
                    TaggingDB.Instance.InsertTags(new string[] { g.Tags, "Keywords" }, g.FileName);
                }
                if (!String.IsNullOrEmpty(g.Title))
                {
                    if (TaggingDBExtensionHelper.GetFileType(ext.ToLower()) == FileAppType.IMAGE)
                    {
                        TagEmbedder.WriteTitleJPEG(g.FileName, g.Title);
                    }

                    TaggingDB.Instance.InsertTags(new string[] { g.Title, "Title" }, g.FileName);
                }
                if (!String.IsNullOrEmpty(g.Description))
                {
                    if (TaggingDBExtensionHelper.GetFileType(ext.ToLower()) == FileAppType.IMAGE)
                    {
                        TagEmbedder.WriteCommentsJPEG(g.FileName, g.Description);
                    }    
                    TaggingDB.Instance.InsertTags(new string[] { g.Description, "Comments" }, g.FileName);
                }
            }
            catch (Exception e)
            {
                DBG.ERROR(e.Message);
            }
        }

        /// <summary>
        /// Casts ParentForm straight to the wizard, so this path needs the wizard host. It removes
        /// the metadata from the circle and the normalized path from the unique list, then both
        /// controls by UniqueName. The hint reappears only when nothing remains; removing the last
        /// file takes the count to 0 and shows it.
        /// </summary>
        private void ctrl_OnDeleteFileItem(GalleryFileMetadata gm)
        {
            GalleryCreateShareWizard wiz = (GalleryCreateShareWizard)this.ParentForm;
            GalleryCreateSharingCircle s = wiz.GetReferenceObject();
            s.SharingCircleMetadata.Remove(gm);

            //remove from unique list (for file import dialog)
            this.DeleteFileFromUniqueList(gm.FileName);

            this.mGalleryViewPanel.Controls.RemoveByKey(gm.UniqueName);
            this.mListViewPanel.Controls.RemoveByKey(gm.UniqueName);         
            if (this.mUniqueFilesAdded != null && this.mUniqueFilesAdded.Count > 0)
            {
                this.ShowDragAndDropText(false);
            }
            else
            {
                this.ShowDragAndDropText(true);
            }
        }

        /// <summary>
        /// Same removal as ctrl_OnDeleteFileItem, raised by a list row.
        /// </summary>
        private void gfi_OnDeleteFileItem(GalleryFileMetadata gm)
        {
            GalleryCreateShareWizard wiz = (GalleryCreateShareWizard)this.ParentForm;
            GalleryCreateSharingCircle s = wiz.GetReferenceObject();
            s.SharingCircleMetadata.Remove(gm);

            //remove from unique list (for file import dialog)
            this.DeleteFileFromUniqueList(gm.FileName);

            this.mGalleryViewPanel.Controls.RemoveByKey(gm.UniqueName);
            this.mListViewPanel.Controls.RemoveByKey(gm.UniqueName);  
            if (this.mUniqueFilesAdded != null && this.mUniqueFilesAdded.Count > 0)
            {
                this.ShowDragAndDropText(false);
            }
            else
            {
                this.ShowDragAndDropText(true);
            }
        }

        private void btnGalleryView_Click(object sender, EventArgs e)
        {
            this.ShowGalleryView();
        }

        private void btnListView_Click(object sender, EventArgs e)
        {
            this.ShowListView();
        }

        /// <summary>
        /// Gallery mode collapses the column header (panel5) to zero height, since the titles only
        /// apply to list rows.
        /// </summary>
        private void ShowGalleryView()
        {
            if (this.mUniqueFilesAdded != null && this.mUniqueFilesAdded.Count > 0)
            {
                this.ShowDragAndDropText(false);
            }
            else
            {
                this.ShowDragAndDropText(true);
            }
            this.panel5.Height = 0;
            this.mListViewPanel.Visible = false;
            this.mGalleryViewPanel.Visible = true;            
        }

        /// <summary>
        /// Restores the header height saved in the constructor before showing the list panel.
        /// </summary>
        private void ShowListView()
        {
            if (this.mUniqueFilesAdded != null && this.mUniqueFilesAdded.Count > 0)
            {
                this.ShowDragAndDropText(false);
            }
            else
            {
                this.ShowDragAndDropText(true);
            }
            this.panel5.Height = this.mPanel5height;
            this.mGalleryViewPanel.Visible = false;
            this.mListViewPanel.Visible = true;            
        }

        /// <summary>
        /// radioButton1 selected means OnlyMe; any other state, including the designer default of
        /// radioButton2, gives PeopleIInvite.
        /// </summary>
        public AddPermission GetAddPermission()
        {
            AddPermission permission1 = this.radioButton1.Checked ? AddPermission.OnlyMe : AddPermission.PeopleIInvite;
            return permission1;
        }

        /// <summary>
        /// Accepts only file drops. The hint label is wired to these same handlers, so dropping
        /// onto the hint works too.
        /// </summary>
        private void mGalleryViewPanel_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void mListViewPanel_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void mGalleryViewPanel_DragDrop(object sender, DragEventArgs e)
        {
            this.DragAndDropFiles(e);
        }

        private void mListViewPanel_DragDrop(object sender, DragEventArgs e)
        {
            this.DragAndDropFiles(e);
        }

        /// <summary>
        /// Runs on the UI thread. Example: one .txt file leaves both lists empty and shows the
        /// message. A folder holding only .txt files yields one folder and no files, so it is
        /// registered for auto-publish, but no thread starts and no message is shown.
        /// </summary>
        private void DragAndDropFiles(System.Windows.Forms.DragEventArgs e)
        {
            string[] droppedItems = (string[])e.Data.GetData(DataFormats.FileDrop);
            ArrayList folders = this.FilterFolders(droppedItems);
            ArrayList filesList = this.FilterValidFiles(droppedItems);
            if ((filesList.Count == 0) && (folders.Count == 0))
            {
                DuplicateShareDlg dlg = new DuplicateShareDlg("Please select image/movie files to upload.");
                dlg.ShowDialog();
            }
            else
            {
                foreach (string folder in folders)
                {
                    AutoPublishFolder ap = new AutoPublishFolder(folder);
                    this.AutoPublishFolderList.Add(ap);
                }

                if (filesList.Count > 0)
                {
                    ParameterizedThreadStart threadStart = new ParameterizedThreadStart(this.UpdateGalleryAndListAndCircleInfo);                    
                    // Only files go to the worker; the Name helps identify it while debugging.
                    // IsBackground is not set, so the thread runs in the foreground.
                    new Thread(threadStart) { Name = "UpdateGalleryAndListAndCircleInfoThread" }.Start(filesList);
                }
            }
        }

        /// <summary>
        /// Returns the path of every tile in the gallery panel, in panel order. The foreach cast
        /// expects every child to be a FileImageItemCtrl.
        /// </summary>
        public string[] GetSelectedFilesPath()
        {
            string[] selectedFiles = new string[this.mGalleryViewPanel.Controls.Count];
            int i = 0;
            foreach (FileImageItemCtrl ctrl in mGalleryViewPanel.Controls)
            {
                selectedFiles[i] = ctrl.GetFilePath();
                i++;
            }
            return selectedFiles;
        }

        /// <summary>
        /// Keeps ASCII letters, digits, whitespace, '-', '_', apostrophe and comma, and drops
        /// anything else, including non-ASCII letters. The caret moves left once for each removed
        /// character before it. Example: "ab!c" with the caret at 4 drops '!' at index 2, giving
        /// "abc" with the caret at 3. Setting Text raises this handler again, but that pass finds
        /// nothing to remove.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            //Validate the punctuations in the share name.
            GalleryCreateShareWizard wiz = (GalleryCreateShareWizard)this.ParentForm;
            wiz.ShowStatus(String.Empty, false, GalleryCreateShareWizard.StatusMessageIconType.IconLoading);
            int selStart = this.textBox1.SelectionStart;
            string curString = this.textBox1.Text;
            string newString = string.Empty;
            bool textRemoved = false;
            for (int i = 0; i < curString.Length; i++)
            {
                char curChar = curString[i];
                if (curChar >= 0x00 && curChar < 0x80)
                {
                    if (char.IsLetterOrDigit(curChar) ||
                        char.IsWhiteSpace(curChar) ||
                        curChar == '-' ||
                        curChar == '_' ||
                        curChar == '\'' ||
                        curChar == ',')
                    {
                        newString = newString + curChar;
                        continue;
                    }
                }
                /*if 1 not pass -> remove the text
                 *2. Move the CurSel to the newString length*/
                textRemoved = true;
                if (i < selStart)
                {
                    selStart--;
                }
            }
            if (textRemoved)
            {
                this.textBox1.Text = newString;
                // Clamps the adjusted caret into the range 0 to the new length before applying it.
                if (selStart < 0)
                    selStart = 0;
                if (selStart > newString.Length)
                    selStart = newString.Length;
                this.textBox1.SelectionStart = selStart;
                Point pos = new Point(0, textBox1.Size.Height + 5);
                this.mToolTip.Show("Please don't use special characters for your Sharing Circle (only use alphanumeric characters).", (IWin32Window)textBox1, pos, 3000);
            }
        }

        /// <summary>
        /// Removes only the controls; mUniqueFilesAdded, the metadata lists and mFileIndex are left
        /// as they are.
        /// </summary>
        public void ClearImages()
        {
            this.mListViewPanel.Controls.Clear();
            this.mGalleryViewPanel.Controls.Clear();
        }

        /// <summary>
        /// Has no effect while the control is hidden; the VisibleChanged handler calls it, so the
        /// name box gets focus each time the control is shown.
        /// </summary>
        public void ShowFocus()
        {
            if (this.Visible)
            {
                this.textBox1.Select();
                this.ActiveControl = this.textBox1;
            }
        }

        private void CreateSharingCircleCtrl_VisibleChanged(object sender, EventArgs e)
        {
            this.ShowFocus();
        }

        /// <summary>
        /// The three picture boxes act as a toolbar: the clicked one gets its "_click" image and
        /// the others return to normal before the action runs.
        /// </summary>
        private void mAddPictureBox_Click(object sender, EventArgs e)
        {
            this.mAddPictureBox.Image = Gartelix.Client.Gallery.Resource.add_click;
            this.mGalleryPictureBox.Image = Gartelix.Client.Gallery.Resource.galleryview;
            this.mListPictureBox.Image = Gartelix.Client.Gallery.Resource.listview;
            try
            {
                this.OpenFolderDialogForSelectShareFiles();                
            }
            catch (Exception exception)
            {
                Galvilix.Utility.DBG.ERROR(exception.ToString());
            }
        }

        private void mGalleryPictureBox_Click(object sender, EventArgs e)
        {
            this.mGalleryPictureBox.Image = Gartelix.Client.Gallery.Resource.galleryview_click;
            this.mListPictureBox.Image = Gartelix.Client.Gallery.Resource.listview;
            this.mAddPictureBox.Image = Gartelix.Client.Gallery.Resource.add;
            this.ShowGalleryView();
        }

        private void mListPictureBox_Click(object sender, EventArgs e)
        {
            this.mListPictureBox.Image = Gartelix.Client.Gallery.Resource.listview_click;
            this.mGalleryPictureBox.Image = Gartelix.Client.Gallery.Resource.galleryview;
            this.mAddPictureBox.Image = Gartelix.Client.Gallery.Resource.add;
            this.ShowListView();
        }

        /// <summary>
        /// Locks the name, the permission choice and the hidden buttons; the picture-box toolbar
        /// and the drop panels stay enabled.
        /// </summary>
        private void DoSetupForModifyShare()
        {
            this.textBox1.Enabled = false;
            this.radioButton1.Enabled = false;
            this.radioButton2.Enabled = false;
            this.embosedLabel6.Enabled = false;
            this.embosedLabel7.Enabled = false;
            this.btnAddFiles.Enabled = false;
            this.btnListView.Enabled = false;
            this.btnGalleryView.Enabled = false;
         }

        private void CreateSharingCircleCtrl_Load(object sender, EventArgs e)
        {
            if (this.IsForModifyShare)
            {
                DoSetupForModifyShare();
            }
        }

        /// <summary>
        /// Clicking a caption label selects its radio button and clears the other.
        /// </summary>
        private void embosedLabel6_Click(object sender, EventArgs e)
        {
            this.radioButton1.Checked = true;
            this.radioButton2.Checked = false;
        }

        private void embosedLabel7_Click(object sender, EventArgs e)
        {
            this.radioButton1.Checked = false;
            this.radioButton2.Checked = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Notable settings: textBox1 allows at most 50 characters; the three
        /// Button controls are hidden and panel3's picture boxes take their place; the hint label
        /// starts hidden and shares the gallery panel's drag handlers; and both drop panels sit at
        /// the same spot in panel4, with only one visible at a time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.embosedLabel5 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnListView = new System.Windows.Forms.Button();
            this.btnGalleryView = new System.Windows.Forms.Button();
            this.btnAddFiles = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.mListViewPanel = new System.Windows.Forms.Panel();
            this.mGalleryViewPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.embosedLabel4 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel3 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel2 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel1 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mAddPictureBox = new System.Windows.Forms.PictureBox();
            this.mGalleryPictureBox = new System.Windows.Forms.PictureBox();
            this.mListPictureBox = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.mTooltipPictureBox = new System.Windows.Forms.PictureBox();
            this.embosedLabel10 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel9 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.mDragAndDropText = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel8 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel7 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel6 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mAddPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGalleryPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mListPictureBox)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTooltipPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.embosedLabel5);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.btnListView);
            this.panel1.Controls.Add(this.btnGalleryView);
            this.panel1.Controls.Add(this.btnAddFiles);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 82);
            this.panel1.TabIndex = 0;
            // 
            // embosedLabel5
            // 
            this.embosedLabel5.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel5.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel5.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel5.AutoHeight = 16;
            this.embosedLabel5.AutoScrollParent = false;
            this.embosedLabel5.AutoWidth = false;
            this.embosedLabel5.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel5.EnableHyphen = false;
            this.embosedLabel5.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel5.ForeColor = System.Drawing.Color.White;
            this.embosedLabel5.FormatText = "";
            this.embosedLabel5.IsField = false;
            this.embosedLabel5.LabelText = "Name your Sharing Circle";
            this.embosedLabel5.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel5.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel5.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel5.LineThickness = 1;
            this.embosedLabel5.Location = new System.Drawing.Point(24, 16);
            this.embosedLabel5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel5.Name = "embosedLabel5";
            this.embosedLabel5.ShadowColor = System.Drawing.Color.DimGray;
            this.embosedLabel5.ShadowLeft = 1;
            this.embosedLabel5.ShadowTop = 1;
            this.embosedLabel5.ShowLine = false;
            this.embosedLabel5.ShowShadow = true;
            this.embosedLabel5.Size = new System.Drawing.Size(423, 15);
            this.embosedLabel5.TabIndex = 5;
            this.embosedLabel5.TabStop = false;
            this.embosedLabel5.Tag = "off";
            this.embosedLabel5.TextLeft = 0;
            this.embosedLabel5.TextLeftOnRectangle = 1;
            this.embosedLabel5.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel5.TextTop = 0;
            this.embosedLabel5.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panel2.BackgroundImage = global::Gartelix.Client.Gallery.Resource.text_bg_0;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Controls.Add(this.textBox1);
            this.panel2.Location = new System.Drawing.Point(26, 34);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(473, 36);
            this.panel2.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(9, 9);
            this.textBox1.MaxLength = 50;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(400, 18);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // btnListView
            // 
            this.btnListView.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.btnListView.BackgroundImage = global::Gartelix.Client.Gallery.Resource.button_galleryview;
            this.btnListView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnListView.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnListView.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnListView.ForeColor = System.Drawing.Color.FromArgb(198, 223, 155);
            this.btnListView.Location = new System.Drawing.Point(613, 34);
            this.btnListView.Name = "btnListView";
            this.btnListView.Size = new System.Drawing.Size(81, 36);
            this.btnListView.TabIndex = 3;
            this.btnListView.Text = "List View";
            this.btnListView.UseVisualStyleBackColor = false;
            this.btnListView.Visible = false;
            this.btnListView.Click += new System.EventHandler(this.btnListView_Click);
            // 
            // btnGalleryView
            // 
            this.btnGalleryView.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.btnGalleryView.BackgroundImage = global::Gartelix.Client.Gallery.Resource.button_galleryview;
            this.btnGalleryView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnGalleryView.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnGalleryView.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGalleryView.ForeColor = System.Drawing.Color.FromArgb(198, 223, 155);
            this.btnGalleryView.Location = new System.Drawing.Point(703, 34);
            this.btnGalleryView.Name = "btnGalleryView";
            this.btnGalleryView.Size = new System.Drawing.Size(91, 36);
            this.btnGalleryView.TabIndex = 2;
            this.btnGalleryView.Text = "Gallery View";
            this.btnGalleryView.UseVisualStyleBackColor = false;
            this.btnGalleryView.Visible = false;
            this.btnGalleryView.Click += new System.EventHandler(this.btnGalleryView_Click);
            // 
            // btnAddFiles
            // 
            this.btnAddFiles.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.btnAddFiles.BackgroundImage = global::Gartelix.Client.Gallery.Resource.button_add;
            this.btnAddFiles.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnAddFiles.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAddFiles.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddFiles.ForeColor = System.Drawing.Color.FromArgb(198, 223, 155);
            this.btnAddFiles.Location = new System.Drawing.Point(541, 34);
            this.btnAddFiles.Name = "btnAddFiles";
            this.btnAddFiles.Size = new System.Drawing.Size(64, 36);
            this.btnAddFiles.TabIndex = 1;
            this.btnAddFiles.Text = "+ Add";
            this.btnAddFiles.UseVisualStyleBackColor = false;
            this.btnAddFiles.Visible = false;
            this.btnAddFiles.Click += new System.EventHandler(this.btnAddFiles_Click);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.mListViewPanel);
            this.panel4.Controls.Add(this.mGalleryViewPanel);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Location = new System.Drawing.Point(26, 116);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(473, 269);
            this.panel4.TabIndex = 1;
            // 
            // mListViewPanel
            // 
            this.mListViewPanel.AllowDrop = true;
            this.mListViewPanel.AutoScroll = true;
            this.mListViewPanel.Location = new System.Drawing.Point(0, 31);
            this.mListViewPanel.Name = "mListViewPanel";
            this.mListViewPanel.Size = new System.Drawing.Size(473, 239);
            this.mListViewPanel.TabIndex = 2;
            this.mListViewPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.mListViewPanel_DragDrop);
            this.mListViewPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.mListViewPanel_DragEnter);
            // 
            // mGalleryViewPanel
            // 
            this.mGalleryViewPanel.AllowDrop = true;
            this.mGalleryViewPanel.AutoScroll = true;
            this.mGalleryViewPanel.Location = new System.Drawing.Point(0, 30);
            this.mGalleryViewPanel.Name = "mGalleryViewPanel";
            this.mGalleryViewPanel.Size = new System.Drawing.Size(473, 240);
            this.mGalleryViewPanel.TabIndex = 1;
            this.mGalleryViewPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.mGalleryViewPanel_DragDrop);
            this.mGalleryViewPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.mGalleryViewPanel_DragEnter);
            // 
            // panel5
            // 
            this.panel5.BackgroundImage = global::Gartelix.Client.Gallery.Resource.header_bg;
            this.panel5.Controls.Add(this.embosedLabel4);
            this.panel5.Controls.Add(this.embosedLabel3);
            this.panel5.Controls.Add(this.embosedLabel2);
            this.panel5.Controls.Add(this.embosedLabel1);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(473, 29);
            this.panel5.TabIndex = 0;
            // 
            // embosedLabel4
            // 
            this.embosedLabel4.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel4.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel4.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel4.AutoHeight = 16;
            this.embosedLabel4.AutoScrollParent = false;
            this.embosedLabel4.AutoWidth = false;
            this.embosedLabel4.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel4.EnableHyphen = false;
            this.embosedLabel4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel4.FormatText = "";
            this.embosedLabel4.IsField = false;
            this.embosedLabel4.LabelText = "Tags";
            this.embosedLabel4.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel4.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel4.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel4.LineThickness = 1;
            this.embosedLabel4.Location = new System.Drawing.Point(236, 0);
            this.embosedLabel4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel4.Name = "embosedLabel4";
            this.embosedLabel4.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel4.ShadowLeft = 1;
            this.embosedLabel4.ShadowTop = 1;
            this.embosedLabel4.ShowLine = false;
            this.embosedLabel4.ShowShadow = true;
            this.embosedLabel4.Size = new System.Drawing.Size(237, 29);
            this.embosedLabel4.TabIndex = 4;
            this.embosedLabel4.TabStop = false;
            this.embosedLabel4.Tag = "off";
            this.embosedLabel4.TextLeft = 0;
            this.embosedLabel4.TextLeftOnRectangle = 20;
            this.embosedLabel4.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel4.TextTop = 0;
            this.embosedLabel4.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // embosedLabel3
            // 
            this.embosedLabel3.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel3.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel3.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel3.AutoHeight = 0;
            this.embosedLabel3.AutoScrollParent = false;
            this.embosedLabel3.AutoWidth = false;
            this.embosedLabel3.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.embosedLabel3.EnableHyphen = false;
            this.embosedLabel3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel3.FormatText = "";
            this.embosedLabel3.IsField = false;
            this.embosedLabel3.LabelText = "Description";
            this.embosedLabel3.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel3.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel3.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel3.LineThickness = 1;
            this.embosedLabel3.Location = new System.Drawing.Point(236, 0);
            this.embosedLabel3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel3.Name = "embosedLabel3";
            this.embosedLabel3.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel3.ShadowLeft = 1;
            this.embosedLabel3.ShadowTop = 1;
            this.embosedLabel3.ShowLine = false;
            this.embosedLabel3.ShowShadow = true;
            this.embosedLabel3.Size = new System.Drawing.Size(0, 29);
            this.embosedLabel3.TabIndex = 3;
            this.embosedLabel3.TabStop = false;
            this.embosedLabel3.Tag = "off";
            this.embosedLabel3.TextLeft = 0;
            this.embosedLabel3.TextLeftOnRectangle = 20;
            this.embosedLabel3.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel3.TextTop = 0;
            this.embosedLabel3.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            this.embosedLabel3.Visible = false;
            // 
            // embosedLabel2
            // 
            this.embosedLabel2.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel2.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel2.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel2.AutoHeight = 16;
            this.embosedLabel2.AutoScrollParent = false;
            this.embosedLabel2.AutoWidth = false;
            this.embosedLabel2.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.embosedLabel2.EnableHyphen = false;
            this.embosedLabel2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel2.FormatText = "";
            this.embosedLabel2.IsField = false;
            this.embosedLabel2.LabelText = "Title";
            this.embosedLabel2.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel2.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel2.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel2.LineThickness = 1;
            this.embosedLabel2.Location = new System.Drawing.Point(90, 0);
            this.embosedLabel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel2.Name = "embosedLabel2";
            this.embosedLabel2.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel2.ShadowLeft = 1;
            this.embosedLabel2.ShadowTop = 1;
            this.embosedLabel2.ShowLine = false;
            this.embosedLabel2.ShowShadow = true;
            this.embosedLabel2.Size = new System.Drawing.Size(146, 29);
            this.embosedLabel2.TabIndex = 2;
            this.embosedLabel2.TabStop = false;
            this.embosedLabel2.Tag = "off";
            this.embosedLabel2.TextLeft = 0;
            this.embosedLabel2.TextLeftOnRectangle = 20;
            this.embosedLabel2.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel2.TextTop = 0;
            this.embosedLabel2.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AutoHeight = 16;
            this.embosedLabel1.AutoScrollParent = false;
            this.embosedLabel1.AutoWidth = false;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.embosedLabel1.EnableHyphen = false;
            this.embosedLabel1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel1.FormatText = "";
            this.embosedLabel1.IsField = false;
            this.embosedLabel1.LabelText = "Item";
            this.embosedLabel1.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel1.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel1.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel1.LineThickness = 1;
            this.embosedLabel1.Location = new System.Drawing.Point(0, 0);
            this.embosedLabel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel1.Name = "embosedLabel1";
            this.embosedLabel1.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel1.ShadowLeft = 1;
            this.embosedLabel1.ShadowTop = 1;
            this.embosedLabel1.ShowLine = false;
            this.embosedLabel1.ShowShadow = true;
            this.embosedLabel1.Size = new System.Drawing.Size(90, 29);
            this.embosedLabel1.TabIndex = 1;
            this.embosedLabel1.TabStop = false;
            this.embosedLabel1.Tag = "off";
            this.embosedLabel1.TextLeft = 0;
            this.embosedLabel1.TextLeftOnRectangle = 1;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 0;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.ForeColor = System.Drawing.Color.DarkGray;
            this.radioButton1.Location = new System.Drawing.Point(26, 397);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(14, 13);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.ForeColor = System.Drawing.Color.DarkGray;
            this.radioButton2.Location = new System.Drawing.Point(248, 397);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(14, 13);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // mAddPictureBox
            // 
            this.mAddPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mAddPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.mAddPictureBox.Image = global::Gartelix.Client.Gallery.Resource.add;
            this.mAddPictureBox.Location = new System.Drawing.Point(0, 0);
            this.mAddPictureBox.Name = "mAddPictureBox";
            this.mAddPictureBox.Size = new System.Drawing.Size(40, 27);
            this.mAddPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mAddPictureBox.TabIndex = 2;
            this.mAddPictureBox.TabStop = false;
            this.mToolTip.SetToolTip(this.mAddPictureBox, "Open browser to select photos and videos to drag and drop");
            this.mAddPictureBox.Click += new System.EventHandler(this.mAddPictureBox_Click);
            // 
            // mGalleryPictureBox
            // 
            this.mGalleryPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mGalleryPictureBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.mGalleryPictureBox.Image = global::Gartelix.Client.Gallery.Resource.galleryview;
            this.mGalleryPictureBox.Location = new System.Drawing.Point(392, 0);
            this.mGalleryPictureBox.Name = "mGalleryPictureBox";
            this.mGalleryPictureBox.Size = new System.Drawing.Size(40, 27);
            this.mGalleryPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mGalleryPictureBox.TabIndex = 1;
            this.mGalleryPictureBox.TabStop = false;
            this.mToolTip.SetToolTip(this.mGalleryPictureBox, "Gallery View");
            this.mGalleryPictureBox.Click += new System.EventHandler(this.mGalleryPictureBox_Click);
            // 
            // mListPictureBox
            // 
            this.mListPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mListPictureBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.mListPictureBox.Image = global::Gartelix.Client.Gallery.Resource.listview;
            this.mListPictureBox.Location = new System.Drawing.Point(432, 0);
            this.mListPictureBox.Name = "mListPictureBox";
            this.mListPictureBox.Size = new System.Drawing.Size(41, 27);
            this.mListPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mListPictureBox.TabIndex = 0;
            this.mListPictureBox.TabStop = false;
            this.mToolTip.SetToolTip(this.mListPictureBox, "List View");
            this.mListPictureBox.Click += new System.EventHandler(this.mListPictureBox_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Gainsboro;
            this.panel3.Controls.Add(this.mAddPictureBox);
            this.panel3.Controls.Add(this.mGalleryPictureBox);
            this.panel3.Controls.Add(this.mListPictureBox);
            this.panel3.Location = new System.Drawing.Point(26, 89);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(473, 27);
            this.panel3.TabIndex = 10;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(157, 212, 129);
            this.pictureBox2.Image = global::Gartelix.Client.Gallery.Resource.line;
            this.pictureBox2.Location = new System.Drawing.Point(545, 185);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(201, 10);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 11;
            this.pictureBox2.TabStop = false;
            // 
            // mTooltipPictureBox
            // 
            this.mTooltipPictureBox.Image = global::Gartelix.Client.Gallery.Resource.tool_tip;
            this.mTooltipPictureBox.Location = new System.Drawing.Point(518, 152);
            this.mTooltipPictureBox.Name = "mTooltipPictureBox";
            this.mTooltipPictureBox.Size = new System.Drawing.Size(248, 177);
            this.mTooltipPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.mTooltipPictureBox.TabIndex = 8;
            this.mTooltipPictureBox.TabStop = false;
            // 
            // embosedLabel10
            // 
            this.embosedLabel10.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel10.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel10.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel10.AutoHeight = 42;
            this.embosedLabel10.AutoScrollParent = false;
            this.embosedLabel10.AutoWidth = false;
            this.embosedLabel10.BackColor = System.Drawing.Color.FromArgb(157, 212, 129);
            this.embosedLabel10.EnableHyphen = false;
            this.embosedLabel10.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel10.FormatText = "";
            this.embosedLabel10.IsField = false;
            this.embosedLabel10.LabelText = "And, you can always add more to this Sharing Circle later by dragging and dropping" +
                " to the gallery.";
            this.embosedLabel10.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel10.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel10.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel10.LineThickness = 1;
            this.embosedLabel10.Location = new System.Drawing.Point(545, 255);
            this.embosedLabel10.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel10.Name = "embosedLabel10";
            this.embosedLabel10.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel10.ShadowLeft = 1;
            this.embosedLabel10.ShadowTop = 1;
            this.embosedLabel10.ShowLine = false;
            this.embosedLabel10.ShowShadow = false;
            this.embosedLabel10.Size = new System.Drawing.Size(201, 62);
            this.embosedLabel10.TabIndex = 17;
            this.embosedLabel10.Tag = "off";
            this.embosedLabel10.TextLeft = 0;
            this.embosedLabel10.TextLeftOnRectangle = 1;
            this.embosedLabel10.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel10.TextTop = 0;
            this.embosedLabel10.TrimType = System.Drawing.StringTrimming.None;
            // 
            // embosedLabel9
            // 
            this.embosedLabel9.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel9.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel9.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel9.AutoHeight = 42;
            this.embosedLabel9.AutoScrollParent = false;
            this.embosedLabel9.AutoWidth = false;
            this.embosedLabel9.BackColor = System.Drawing.Color.FromArgb(157, 212, 129);
            this.embosedLabel9.EnableHyphen = false;
            this.embosedLabel9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel9.FormatText = "";
            this.embosedLabel9.IsField = false;
            this.embosedLabel9.LabelText = "Create a Sharing Circle to share photos and videos of your latest memories with f" +
                "amily and friends. ";
            this.embosedLabel9.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel9.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel9.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel9.LineThickness = 1;
            this.embosedLabel9.Location = new System.Drawing.Point(545, 201);
            this.embosedLabel9.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel9.Name = "embosedLabel9";
            this.embosedLabel9.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel9.ShadowLeft = 1;
            this.embosedLabel9.ShadowTop = 1;
            this.embosedLabel9.ShowLine = false;
            this.embosedLabel9.ShowShadow = false;
            this.embosedLabel9.Size = new System.Drawing.Size(201, 62);
            this.embosedLabel9.TabIndex = 16;
            this.embosedLabel9.Tag = "off";
            this.embosedLabel9.TextLeft = 0;
            this.embosedLabel9.TextLeftOnRectangle = 1;
            this.embosedLabel9.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel9.TextTop = 0;
            this.embosedLabel9.TrimType = System.Drawing.StringTrimming.None;
            // 
            // mDragAndDropText
            // 
            this.mDragAndDropText.AlignmentHorizantal = System.Drawing.StringAlignment.Center;
            this.mDragAndDropText.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.mDragAndDropText.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.mDragAndDropText.AllowDrop = true;
            this.mDragAndDropText.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mDragAndDropText.AutoHeight = 29;
            this.mDragAndDropText.AutoScrollParent = false;
            this.mDragAndDropText.AutoWidth = false;
            this.mDragAndDropText.BackColor = System.Drawing.Color.White;
            this.mDragAndDropText.EnableHyphen = false;
            this.mDragAndDropText.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDragAndDropText.ForeColor = System.Drawing.Color.Gray;
            this.mDragAndDropText.FormatText = "";
            this.mDragAndDropText.IsField = false;
            this.mDragAndDropText.LabelText = "Drag and drop photos and video here to create your Sharing Circle.  Click + to ge" +
                "t started.";
            this.mDragAndDropText.LineColor1 = System.Drawing.Color.White;
            this.mDragAndDropText.LineColor2 = System.Drawing.Color.Black;
            this.mDragAndDropText.LinePosition = new System.Drawing.Point(0, 0);
            this.mDragAndDropText.LineThickness = 1;
            this.mDragAndDropText.Location = new System.Drawing.Point(501, 378);
            this.mDragAndDropText.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mDragAndDropText.Name = "mDragAndDropText";
            this.mDragAndDropText.ShadowColor = System.Drawing.Color.Black;
            this.mDragAndDropText.ShadowLeft = 1;
            this.mDragAndDropText.ShadowTop = 1;
            this.mDragAndDropText.ShowLine = false;
            this.mDragAndDropText.ShowShadow = false;
            this.mDragAndDropText.Size = new System.Drawing.Size(296, 69);
            this.mDragAndDropText.TabIndex = 15;
            this.mDragAndDropText.Tag = "off";
            this.mDragAndDropText.TextLeft = 0;
            this.mDragAndDropText.TextLeftOnRectangle = 1;
            this.mDragAndDropText.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mDragAndDropText.TextTop = 0;
            this.mDragAndDropText.TrimType = System.Drawing.StringTrimming.None;
            this.mDragAndDropText.Visible = false;
            this.mDragAndDropText.DragDrop += new System.Windows.Forms.DragEventHandler(this.mGalleryViewPanel_DragDrop);
            this.mDragAndDropText.DragEnter += new System.Windows.Forms.DragEventHandler(this.mGalleryViewPanel_DragEnter);
            // 
            // embosedLabel8
            // 
            this.embosedLabel8.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel8.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel8.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel8.AutoHeight = 23;
            this.embosedLabel8.AutoScrollParent = false;
            this.embosedLabel8.AutoWidth = false;
            this.embosedLabel8.BackColor = System.Drawing.Color.FromArgb(157, 212, 129);
            this.embosedLabel8.EnableHyphen = false;
            this.embosedLabel8.Font = new System.Drawing.Font("Arial", 14F);
            this.embosedLabel8.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.embosedLabel8.FormatText = "";
            this.embosedLabel8.IsField = false;
            this.embosedLabel8.LabelText = "Gartelix Share tips";
            this.embosedLabel8.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel8.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel8.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel8.LineThickness = 1;
            this.embosedLabel8.Location = new System.Drawing.Point(541, 166);
            this.embosedLabel8.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.embosedLabel8.Name = "embosedLabel8";
            this.embosedLabel8.ShadowColor = System.Drawing.Color.DimGray;
            this.embosedLabel8.ShadowLeft = 1;
            this.embosedLabel8.ShadowTop = 1;
            this.embosedLabel8.ShowLine = false;
            this.embosedLabel8.ShowShadow = true;
            this.embosedLabel8.Size = new System.Drawing.Size(189, 21);
            this.embosedLabel8.TabIndex = 9;
            this.embosedLabel8.TabStop = false;
            this.embosedLabel8.Tag = "off";
            this.embosedLabel8.TextLeft = 0;
            this.embosedLabel8.TextLeftOnRectangle = 1;
            this.embosedLabel8.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel8.TextTop = 0;
            this.embosedLabel8.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // embosedLabel7
            // 
            this.embosedLabel7.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel7.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel7.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel7.AutoHeight = 16;
            this.embosedLabel7.AutoScrollParent = false;
            this.embosedLabel7.AutoWidth = false;
            this.embosedLabel7.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel7.EnableHyphen = false;
            this.embosedLabel7.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel7.ForeColor = System.Drawing.Color.White;
            this.embosedLabel7.FormatText = "";
            this.embosedLabel7.IsField = false;
            this.embosedLabel7.LabelText = "People I invite can add content";
            this.embosedLabel7.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel7.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel7.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel7.LineThickness = 1;
            this.embosedLabel7.Location = new System.Drawing.Point(262, 397);
            this.embosedLabel7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel7.Name = "embosedLabel7";
            this.embosedLabel7.ShadowColor = System.Drawing.Color.DimGray;
            this.embosedLabel7.ShadowLeft = 1;
            this.embosedLabel7.ShadowTop = 1;
            this.embosedLabel7.ShowLine = false;
            this.embosedLabel7.ShowShadow = true;
            this.embosedLabel7.Size = new System.Drawing.Size(275, 14);
            this.embosedLabel7.TabIndex = 7;
            this.embosedLabel7.TabStop = false;
            this.embosedLabel7.Tag = "off";
            this.embosedLabel7.TextLeft = 0;
            this.embosedLabel7.TextLeftOnRectangle = 1;
            this.embosedLabel7.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel7.TextTop = 0;
            this.embosedLabel7.TrimType = System.Drawing.StringTrimming.Character;
            this.embosedLabel7.Click += new System.EventHandler(this.embosedLabel7_Click);
            // 
            // embosedLabel6
            // 
            this.embosedLabel6.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel6.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel6.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel6.AutoHeight = 16;
            this.embosedLabel6.AutoScrollParent = false;
            this.embosedLabel6.AutoWidth = false;
            this.embosedLabel6.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel6.EnableHyphen = false;
            this.embosedLabel6.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel6.ForeColor = System.Drawing.Color.White;
            this.embosedLabel6.FormatText = "";
            this.embosedLabel6.IsField = false;
            this.embosedLabel6.LabelText = "Only I can add content";
            this.embosedLabel6.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel6.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel6.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel6.LineThickness = 1;
            this.embosedLabel6.Location = new System.Drawing.Point(40, 397);
            this.embosedLabel6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel6.Name = "embosedLabel6";
            this.embosedLabel6.ShadowColor = System.Drawing.Color.DimGray;
            this.embosedLabel6.ShadowLeft = 1;
            this.embosedLabel6.ShadowTop = 1;
            this.embosedLabel6.ShowLine = false;
            this.embosedLabel6.ShowShadow = true;
            this.embosedLabel6.Size = new System.Drawing.Size(190, 14);
            this.embosedLabel6.TabIndex = 6;
            this.embosedLabel6.TabStop = false;
            this.embosedLabel6.Tag = "off";
            this.embosedLabel6.TextLeft = 0;
            this.embosedLabel6.TextLeftOnRectangle = 1;
            this.embosedLabel6.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel6.TextTop = 0;
            this.embosedLabel6.TrimType = System.Drawing.StringTrimming.Character;
            this.embosedLabel6.Click += new System.EventHandler(this.embosedLabel6_Click);
            // 
            // CreateSharingCircleCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(39, 39, 39);
            this.Controls.Add(this.embosedLabel10);
            this.Controls.Add(this.embosedLabel9);
            this.Controls.Add(this.mDragAndDropText);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.embosedLabel8);
            this.Controls.Add(this.mTooltipPictureBox);
            this.Controls.Add(this.embosedLabel7);
            this.Controls.Add(this.embosedLabel6);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Name = "CreateSharingCircleCtrl";
            this.Size = new System.Drawing.Size(800, 450);
            this.Load += new System.EventHandler(this.CreateSharingCircleCtrl_Load);
            this.VisibleChanged += new System.EventHandler(this.CreateSharingCircleCtrl_VisibleChanged);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mAddPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGalleryPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mListPictureBox)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTooltipPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
