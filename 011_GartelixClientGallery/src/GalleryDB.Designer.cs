#pragma warning disable 1591

namespace Gartelix.Client.Gallery {
    

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class GalleryDB : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class UserRow : global::System.Data.DataRow {

            /// <summary>
            ///Sets the column value to null. Throws an exception if the
            ///column value cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetFirstNameNull() {
                this[this.tableUser.FirstNameColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsLastNameNull() {
                return this.IsNull(this.tableUser.LastNameColumn);
            }

            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetLastNameNull() {
                this[this.tableUser.LastNameColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            ///Gets the child rows for the "File" relation.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public FileRow[] GetFileRows() {
                if ((this.Table.ChildRelations["FK_User_File"] == null)) {
                    return new FileRow[0];
                }
                else {
                    return ((FileRow[])(base.GetChildRows(this.Table.ChildRelations["FK_User_File"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SharingCircleRow : global::System.Data.DataRow {
            
            private SharingCircleDataTable tableSharingCircle;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal SharingCircleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSharingCircle = ((SharingCircleDataTable)(this.Table));
            }

            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int ShareID {
                get {
                    try {
                        return ((int)(this[this.tableSharingCircle.ShareIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShareID\' in table \'SharingCircle\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSharingCircle.ShareIDColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string ShareName {
                get {
                    try {
                        return ((string)(this[this.tableSharingCircle.ShareNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShareName\' in table \'SharingCircle\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSharingCircle.ShareNameColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string OwnerName {
                get {
                    try {
                        return ((string)(this[this.tableSharingCircle.OwnerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OwnerName\' in table \'SharingCircle\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSharingCircle.OwnerNameColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string ShareTask {
                get {
                    try {
                        return ((string)(this[this.tableSharingCircle.ShareTaskColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShareTask\' in table \'SharingCircle\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSharingCircle.ShareTaskColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string DownloadFolder {
                get {
                    try {
                        return ((string)(this[this.tableSharingCircle.DownloadFolderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DownloadFolder\' in table \'SharingCircle\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSharingCircle.DownloadFolderColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int UserID {
                get {
                    try {
                        return ((int)(this[this.tableSharingCircle.UserIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserID\' in table \'SharingCircle\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSharingCircle.UserIDColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string IsPrivate {
                get {
                    try {
                        return ((string)(this[this.tableSharingCircle.IsPrivateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsPrivate\' in table \'SharingCircle\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSharingCircle.IsPrivateColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string IsTwoWay {
                get {
                    try {
                        return ((string)(this[this.tableSharingCircle.IsTwoWayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsTwoWay\' in table \'SharingCircle\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSharingCircle.IsTwoWayColumn] = value;
                }
            }

            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsShareIDNull() {
                return this.IsNull(this.tableSharingCircle.ShareIDColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetShareIDNull() {
                this[this.tableSharingCircle.ShareIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsShareNameNull() {
                return this.IsNull(this.tableSharingCircle.ShareNameColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetShareNameNull() {
                this[this.tableSharingCircle.ShareNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsOwnerNameNull() {
                return this.IsNull(this.tableSharingCircle.OwnerNameColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetOwnerNameNull() {
                this[this.tableSharingCircle.OwnerNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsShareTaskNull() {
                return this.IsNull(this.tableSharingCircle.ShareTaskColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetShareTaskNull() {
                this[this.tableSharingCircle.ShareTaskColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsDownloadFolderNull() {
                return this.IsNull(this.tableSharingCircle.DownloadFolderColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetDownloadFolderNull() {
                this[this.tableSharingCircle.DownloadFolderColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsUserIDNull() {
                return this.IsNull(this.tableSharingCircle.UserIDColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetUserIDNull() {
                this[this.tableSharingCircle.UserIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsIsPrivateNull() {
                return this.IsNull(this.tableSharingCircle.IsPrivateColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetIsPrivateNull() {
                this[this.tableSharingCircle.IsPrivateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsIsTwoWayNull() {
                return this.IsNull(this.tableSharingCircle.IsTwoWayColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetIsTwoWayNull() {
                this[this.tableSharingCircle.IsTwoWayColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            ///Gets the child rows for the "File" relation.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public FileRow[] GetFileRows() {
                if ((this.Table.ChildRelations["FK_SharingCircle_File"] == null)) {
                    return new FileRow[0];
                }
                else {
                    return ((FileRow[])(base.GetChildRows(this.Table.ChildRelations["FK_SharingCircle_File"])));
                }
            }
            
            /// <summary>
            ///Gets the child rows for the "User" relation.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public UserRow[] GetUserRows() {
                if ((this.Table.ChildRelations["FK_SharingCircle_User"] == null)) {
                    return new UserRow[0];
                }
                else {
                    return ((UserRow[])(base.GetChildRows(this.Table.ChildRelations["FK_SharingCircle_User"])));
                }
            }
            
            /// <summary>
            ///Gets the child rows for the "ShareEvent" relation.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ShareEventRow[] GetShareEventRows() {
                if ((this.Table.ChildRelations["SharingCircle_ShareEvent"] == null)) {
                    return new ShareEventRow[0];
                }
                else {
                    return ((ShareEventRow[])(base.GetChildRows(this.Table.ChildRelations["SharingCircle_ShareEvent"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class FileRow : global::System.Data.DataRow {
            
            private FileDataTable tableFile;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal FileRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFile = ((FileDataTable)(this.Table));
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int FileID {
                get {
                    try {
                        return ((int)(this[this.tableFile.FileIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FileID\' in table \'File\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFile.FileIDColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string FileName {
                get {
                    try {
                        return ((string)(this[this.tableFile.FileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FileName\' in table \'File\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFile.FileNameColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string FileLocalPath {
                get {
                    try {
                        return ((string)(this[this.tableFile.FileLocalPathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FileLocalPath\' in table \'File\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFile.FileLocalPathColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string FileType {
                get {
                    try {
                        return ((string)(this[this.tableFile.FileTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FileType\' in table \'File\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFile.FileTypeColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string FileExtension {
                get {
                    try {
                        return ((string)(this[this.tableFile.FileExtensionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FileExtension\' in table \'File\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFile.FileExtensionColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Title {
                get {
                    try {
                        return ((string)(this[this.tableFile.TitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Title\' in table \'File\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFile.TitleColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Author {
                get {
                    try {
                        return ((string)(this[this.tableFile.AuthorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Author\' in table \'File\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFile.AuthorColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Subject {
                get {
                    try {
                        return ((string)(this[this.tableFile.SubjectColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Subject\' in table \'File\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFile.SubjectColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int ShareID {
                get {
                    try {
                        return ((int)(this[this.tableFile.ShareIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShareID\' in table \'File\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFile.ShareIDColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int UserID {
                get {
                    try {
                        return ((int)(this[this.tableFile.UserIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserID\' in table \'File\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFile.UserIDColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the parent row.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SharingCircleRow SharingCircleRow {
                get {
                    return ((SharingCircleRow)(this.GetParentRow(this.Table.ParentRelations["FK_SharingCircle_File"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_SharingCircle_File"]);
                }
            }
            
            /// <summary>
            ///Gets or sets the parent row.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public UserRow UserRow {
                get {
                    return ((UserRow)(this.GetParentRow(this.Table.ParentRelations["FK_User_File"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_User_File"]);
                }
            }

            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsFileIDNull() {
                return this.IsNull(this.tableFile.FileIDColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetFileIDNull() {
                this[this.tableFile.FileIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsFileNameNull() {
                return this.IsNull(this.tableFile.FileNameColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetFileNameNull() {
                this[this.tableFile.FileNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsFileLocalPathNull() {
                return this.IsNull(this.tableFile.FileLocalPathColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetFileLocalPathNull() {
                this[this.tableFile.FileLocalPathColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsFileTypeNull() {
                return this.IsNull(this.tableFile.FileTypeColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetFileTypeNull() {
                this[this.tableFile.FileTypeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsFileExtensionNull() {
                return this.IsNull(this.tableFile.FileExtensionColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetFileExtensionNull() {
                this[this.tableFile.FileExtensionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsTitleNull() {
                return this.IsNull(this.tableFile.TitleColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetTitleNull() {
                this[this.tableFile.TitleColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsAuthorNull() {
                return this.IsNull(this.tableFile.AuthorColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetAuthorNull() {
                this[this.tableFile.AuthorColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsSubjectNull() {
                return this.IsNull(this.tableFile.SubjectColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetSubjectNull() {
                this[this.tableFile.SubjectColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsShareIDNull() {
                return this.IsNull(this.tableFile.ShareIDColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetShareIDNull() {
                this[this.tableFile.ShareIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsUserIDNull() {
                return this.IsNull(this.tableFile.UserIDColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetUserIDNull() {
                this[this.tableFile.UserIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets the child rows for the "Tag" relation.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public TagRow[] GetTagRows() {
                if ((this.Table.ChildRelations["FK_File_Tag"] == null)) {
                    return new TagRow[0];
                }
                else {
                    return ((TagRow[])(base.GetChildRows(this.Table.ChildRelations["FK_File_Tag"])));
                }
            }
            
            /// <summary>
            ///Gets the child rows for the "Comment" relation.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public CommentRow[] GetCommentRows() {
                if ((this.Table.ChildRelations["FK_File_Comment"] == null)) {
                    return new CommentRow[0];
                }
                else {
                    return ((CommentRow[])(base.GetChildRows(this.Table.ChildRelations["FK_File_Comment"])));
                }
            }
            
            /// <summary>
            ///Gets the child rows for the "ShareEvent" relation.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ShareEventRow[] GetShareEventRows() {
                if ((this.Table.ChildRelations["File_ShareEvent"] == null)) {
                    return new ShareEventRow[0];
                }
                else {
                    return ((ShareEventRow[])(base.GetChildRows(this.Table.ChildRelations["File_ShareEvent"])));
                }
            }
            
            /// <summary>
            ///Gets the child rows for the "Rating" relation.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public RatingRow[] GetRatingRows() {
                if ((this.Table.ChildRelations["File_Rating"] == null)) {
                    return new RatingRow[0];
                }
                else {
                    return ((RatingRow[])(base.GetChildRows(this.Table.ChildRelations["File_Rating"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CommentRow : global::System.Data.DataRow {
            
            private CommentDataTable tableComment;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal CommentRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableComment = ((CommentDataTable)(this.Table));
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int CommentID {
                get {
                    return ((int)(this[this.tableComment.CommentIDColumn]));
                }
                set {
                    this[this.tableComment.CommentIDColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int FileID {
                get {
                    try {
                        return ((int)(this[this.tableComment.FileIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FileID\' in table \'Comment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableComment.FileIDColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string CommentText {
                get {
                    try {
                        return ((string)(this[this.tableComment.CommentTextColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CommentText\' in table \'Comment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableComment.CommentTextColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the parent row.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public FileRow FileRow {
                get {
                    return ((FileRow)(this.GetParentRow(this.Table.ParentRelations["FK_File_Comment"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_File_Comment"]);
                }
            }

            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsFileIDNull() {
                return this.IsNull(this.tableComment.FileIDColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetFileIDNull() {
                this[this.tableComment.FileIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsCommentTextNull() {
                return this.IsNull(this.tableComment.CommentTextColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetCommentTextNull() {
                this[this.tableComment.CommentTextColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TagRow : global::System.Data.DataRow {
            
            private TagDataTable tableTag;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal TagRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTag = ((TagDataTable)(this.Table));
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int TagID {
                get {
                    return ((int)(this[this.tableTag.TagIDColumn]));
                }
                set {
                    this[this.tableTag.TagIDColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int FileID {
                get {
                    try {
                        return ((int)(this[this.tableTag.FileIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FileID\' in table \'Tag\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTag.FileIDColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string TagText {
                get {
                    try {
                        return ((string)(this[this.tableTag.TagTextColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TagText\' in table \'Tag\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTag.TagTextColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the parent row.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public FileRow FileRow {
                get {
                    return ((FileRow)(this.GetParentRow(this.Table.ParentRelations["FK_File_Tag"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_File_Tag"]);
                }
            }

            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsFileIDNull() {
                return this.IsNull(this.tableTag.FileIDColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetFileIDNull() {
                this[this.tableTag.FileIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsTagTextNull() {
                return this.IsNull(this.tableTag.TagTextColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetTagTextNull() {
                this[this.tableTag.TagTextColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ShareEventRow : global::System.Data.DataRow {
            
            private ShareEventDataTable tableShareEvent;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ShareEventRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableShareEvent = ((ShareEventDataTable)(this.Table));
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int EventID {
                get {
                    return ((int)(this[this.tableShareEvent.EventIDColumn]));
                }
                set {
                    this[this.tableShareEvent.EventIDColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public short EventCode {
                get {
                    try {
                        return ((short)(this[this.tableShareEvent.EventCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EventCode\' in table \'ShareEvent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShareEvent.EventCodeColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string EventData {
                get {
                    try {
                        return ((string)(this[this.tableShareEvent.EventDataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EventData\' in table \'ShareEvent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShareEvent.EventDataColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string TargetLink {
                get {
                    try {
                        return ((string)(this[this.tableShareEvent.TargetLinkColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TargetLink\' in table \'ShareEvent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShareEvent.TargetLinkColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Target {
                get {
                    try {
                        return ((string)(this[this.tableShareEvent.TargetColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Target\' in table \'ShareEvent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShareEvent.TargetColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string NewsText {
                get {
                    try {
                        return ((string)(this[this.tableShareEvent.NewsTextColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NewsText\' in table \'ShareEvent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShareEvent.NewsTextColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public long TimeStamp {
                get {
                    try {
                        return ((long)(this[this.tableShareEvent.TimeStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeStamp\' in table \'ShareEvent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShareEvent.TimeStampColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string ThumbURL {
                get {
                    try {
                        return ((string)(this[this.tableShareEvent.ThumbURLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ThumbURL\' in table \'ShareEvent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShareEvent.ThumbURLColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public short IsProcessed {
                get {
                    try {
                        return ((short)(this[this.tableShareEvent.IsProcessedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsProcessed\' in table \'ShareEvent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShareEvent.IsProcessedColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int UserID {
                get {
                    try {
                        return ((int)(this[this.tableShareEvent.UserIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserID\' in table \'ShareEvent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShareEvent.UserIDColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the column's value. Throws an exception if the column cannot be null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int ShareID {
                get {
                    try {
                        return ((int)(this[this.tableShareEvent.ShareIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShareID\' in table \'ShareEvent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShareEvent.ShareIDColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets or sets the parent row.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SharingCircleRow SharingCircleRow {
                get {
                    return ((SharingCircleRow)(this.GetParentRow(this.Table.ParentRelations["SharingCircle_ShareEvent"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["SharingCircle_ShareEvent"]);
                }
            }
            
            /// <summary>
            ///Gets or sets the parent row.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public FileRow FileRow {
                get {
                    return ((FileRow)(this.GetParentRow(this.Table.ParentRelations["File_ShareEvent"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["File_ShareEvent"]);
                }
            }

            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsEventCodeNull() {
                return this.IsNull(this.tableShareEvent.EventCodeColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetEventCodeNull() {
                this[this.tableShareEvent.EventCodeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the column contains a null value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsEventDataNull() {
                return this.IsNull(this.tableShareEvent.EventDataColumn);
            }
            
            /// <summary>
            ///Sets the column's value to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetEventDataNull() {
                this[this.tableShareEvent.EventDataColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
