/*
 * Provides a WinForms panel for naming a sharing circle, creating that circle on the server and
 * saving the panel's choices as provider settings. The ruleConfig overload of Initialize picks a
 * default name that no saved Share instance already uses. The name box filter keeps mJobName in
 * step with what the user types. CommitConfiguration reads invite fields from the rule table,
 * writes the privacy, access and description choices back into it, calls DoCreateShare and turns
 * the response code into a pass or fail. SerializeSettings copies the initial settings into a temp
 * file and adds the share fields. It reads mRuleConfig, so one of the Initialize overloads must
 * run first.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using Galvilix.Utility;
using Galvilix.DataClad;
using Galvilix.DataClad.Utility;
using Galvilix.DataClad.Providers;

using Galvilix.BMU;
using Galvilix.BMU.Configuration;

namespace Gartelix.Server.Providers
{
	/// <summary>
	/// Several IProviderConfigPanel members here return fixed values; the real work is in
	/// Initialize, CommitConfiguration and SerializeSettings.
	/// </summary>
	public class PublishConfigPanel : System.Windows.Forms.UserControl, IProviderConfigPanel
	{
		/// <summary>
		/// Current share name. Initialize, SetJobName and the name box's TextChanged handler all
		/// assign it, and GetJobName reloads it from the trimmed box text.
		/// </summary>
		private string  mJobName = string.Empty;
		/// <summary>
		/// Settings passed to the ruleConfig overload of Initialize. SerializeSettings copies its
		/// XML file as a starting point, and it stays null when only the task overload has run.
		/// </summary>
		private Settings mInitialSettings;
		private Hashtable mRuleConfig;

		/// <summary>
		/// Placeholder shown in the description box. It must equal the designer's initial Text,
		/// because the Enter, Leave, commit and serialize code all compare against this exact
		/// string.
		/// </summary>
		private string mShareDescText = "Description (200 characters maximum)";

		private System.Windows.Forms.TextBox mShareId;
		private System.Windows.Forms.Label mShareNameLabel;
		private System.Windows.Forms.ToolTip mToolTip;
		private System.Windows.Forms.TextBox mShareDescription;
		private SharingCircleOptions mSharingCircleOptions;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label1;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public PublishConfigPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public void Initialize(Settings settings, bool creating, string task)
		{
			// Only creates an empty rule table, so SerializeSettings can read it without a null
			// reference; mInitialSettings stays null.
			mRuleConfig = new Hashtable();
		}

		public void Initialize(Settings settings, bool creating, Hashtable ruleConfig)
		{
            mInitialSettings = settings;

            // Names of every saved instance whose AutoShareTask is Share; the loop below avoids
            // all of them.
            string[] sharePlans = EnumExistingBackupSetNames(AutoShareTask.Share.ToString());

            string candidateName = string.Empty;

            bool done = false;

            int index = 0;

            // Tries "<user>'s Sharing Circle", then adds " 01", " 02" and so on, matching names
            // without regard to case. If the bare name and " 01" are taken, index 2 gives " 02";
            // from 10 upward there is no leading zero, as in " 10". The loop ends because the list
            // of taken names is finite.
            while (!done)
            {
                string countStr = string.Empty;

                if (index > 0)
                {
                    if (index < 10)
                    {
                        countStr = string.Format(" 0{0}", index.ToString());
                    }
                    else
                    {
                        countStr = string.Format(" {0}", index.ToString());
                    }
                }

                candidateName = string.Format("{0}'s Sharing Circle{1}", ConfigManager.Instance.UserName, countStr);

                bool nameOK = true;

                foreach (string sharePlan in sharePlans)
                {
                    if (string.Compare(sharePlan, candidateName, true) == 0)
                    {
                        nameOK = false;
                        break;
                    }
                }

                if (nameOK)
                {
                    done = true;
                }

                index++;
            }

			// mJobName is set first, and then the Text assignment fires mShareId_TextChanged,
			// which strips any disallowed characters and sets mJobName again. Afterwards mJobName
			// holds the filtered name.
			mShareId.Text  = mJobName = candidateName;
			mRuleConfig    = ruleConfig;

			//AT1352 (don't set share description)
			mShareDescription.Text = string.Empty; 
			mShareDescription.Visible = false;
		}

		public bool ValidateSettings(string instanceID, string instanceName, Hashtable ruleConfig)
		{
			return true;
		}

		/// <summary>
		/// Reports OK with maximum capacity values, the same result
		/// ShareProvider.GetSpaceInformation builds.
		/// </summary>
		public SpaceInfo ValidateConfiguration(Settings config)
		{
			return new SpaceInfo( ProviderDestinationStatus.OK,
				                  false,
				                  UInt64.MaxValue,
								  UInt64.MaxValue,
								  0 );
		}

		public bool CommitConfiguration(Settings settings, RuleTask task, bool bCopyOneClick)
		{
			return true;
		}

		public bool CommitConfiguration(Hashtable ruleConfig)
		{
			bool bSuccess = false;

			// A missing key becomes an empty string. A value of another type would throw on the
			// cast here, because this line is outside the try.
			string moniker = ruleConfig.Contains("provider_instance_name") ? (string) ruleConfig["provider_instance_name"] : string.Empty;

			string inviteEmailList = ruleConfig.Contains("InviteEmailList") ? (string) ruleConfig["InviteEmailList"] : string.Empty;
			string inviteSubject   = ruleConfig.Contains("InviteSubject")   ? (string) ruleConfig["InviteSubject"] : string.Empty;
			string inviteMessage   = ruleConfig.Contains("InviteMessage")   ? (string) ruleConfig["InviteMessage"] : string.Empty;

			int inviteSendACopy = 0;

			if(String.IsNullOrEmpty(moniker))
			{
				bSuccess = false;
			}
			else
			{
				// InviteSendACopy may be a bool or a string such as "True". Convert.ToBoolean
				// throws on any other text, and the empty catch then leaves the flag at 0.
				try 
				{
					if(null != ruleConfig["InviteSendACopy"])
					{
						if (ruleConfig["InviteSendACopy"] is bool)
						{
							if((bool)ruleConfig["InviteSendACopy"])
							{
								inviteSendACopy = 1;
							}
						}
						else if(ruleConfig["InviteSendACopy"] is string)
						{
							if (System.Convert.ToBoolean((string)ruleConfig["InviteSendACopy"]) == true) 
							{
								inviteSendACopy = 1;
							}
						}
					}
				}
				catch {}

				// bPublic holds the IsSharePrivate result. It goes to the server below as "0" when
				// true and "1" otherwise.
				bool bPublic			 = mSharingCircleOptions.IsSharePrivate(); ruleConfig["PrivateShare"]         = bPublic;
				bool bCommunityAccess	 = mSharingCircleOptions.IsShareWritable(); ruleConfig["EnableCommunityAccess"] = bCommunityAccess;

				string shareDescription = mShareDescription.Text;

				if (shareDescription.Length > 0)
				{
					shareDescription=shareDescription.Trim();
				}

				// The placeholder is sent as an empty description, so the hint text is never
				// published.
				if( shareDescription != mShareDescText ) 
				{
					ruleConfig["ShareDescription"]=shareDescription;
				}
				else 
				{
					ruleConfig["ShareDescription"]=string.Empty;
				}


				string sPhotoResize = string.Empty;
				string sVideoResize = string.Empty;

				if(null != ruleConfig["photo_resize"])
				{
					sPhotoResize = ruleConfig["photo_resize"].ToString();
				}

				if(null != ruleConfig["video_resize"])
				{
					sVideoResize = ruleConfig["video_resize"].ToString();
				}
	
				DBG.INFO(string.Format("Call CreateShare - UserName: {0} ShareName: {1} Public: {2} CommunityAccess: {3} SendMeCopy: {4}",ConfigManager.Instance.UserName,moniker,(bPublic)?"0":"1",(bCommunityAccess)?"3":"1",inviteSendACopy));
			
				// PUBLISHING AND UPDATES
				// 5/2012 Adding support for configured rules to share
				ProcessingRules rulesConfigured = (ProcessingRules) ruleConfig["configured_rules"];
				// Builds the rule string sent to the server from the configured rules and the
				// resize values read above.
				string userDefinedDesiredRules = ProcessingRulesHelper.GenerateRulesToPublish(rulesConfigured, sPhotoResize, sVideoResize);

				string providerType = string.Empty;
				if(null != ruleConfig["provider_type"])
				{
					providerType = (string)ruleConfig["provider_type"]; 
				}

				if(string.IsNullOrEmpty(providerType))
				{
					// Falls back to the same id that ShareProvider's parameterless constructor
					// passes to its base.
					providerType = "65A93041-ECCC-4AF3-B252-0DA99AF6F11A";
				}

				string xmlResponse = string.Empty;

				using(WebClientManager wenServiceCaller = new WebClientManager())
				{
					wenServiceCaller.IsTimoutIncreased = true;
					// One-minute initial timeout (60000 ms) for the create call.
					wenServiceCaller.SetInitialTimeout(60000);

					// Access goes as "3" when the share is writable and "1" otherwise. The
					// send-a-copy flag is narrowed to Int16, which is safe because it can only be
					// 0 or 1.
					xmlResponse = 
						wenServiceCaller.DoCreateShare(ConfigManager.Instance.ClientEmail, 
						                               moniker,
													   shareDescription,
						                               inviteEmailList,
						                               inviteSubject,
						                               inviteMessage,
						                               (bCommunityAccess)?"3":"1",
						                               (bPublic)?"0":"1",
						                               Convert.ToInt16(inviteSendACopy),
													   providerType,
													   userDefinedDesiredRules,
													   string.Empty,
													   true,
													   false,
													   RuleConstraintType.PHOTOS_AND_VIDEOS);
				}
				
				// Any exception while parsing the response is shown to the user and counts as
				// failure.
				try
				{
					ResponseParser inviteResponse = new ResponseParser(xmlResponse);

					if(null != inviteResponse)
					{
						if(!inviteResponse.isValidStatus())
						{
							// Code 302 means the name already exists. It is only logged and
							// treated as success, so the flow goes on with the same name.
							if("302" == inviteResponse.getCode())
							{
								string message = string.Format("You already have a Sharing Circle named \"{0}\", please choose another name.",moniker);

								DBG.INFO(message);

								//AT1493 Change "Publishing Plan" dialog to not force them to pick another name
								//   try using the same name again later
								//
								bSuccess = true;  //AT1493
							}
							else if("28" == inviteResponse.getCode())
							{
								// Code 28 is treated as a credential failure and shown in a
								// dialog.
								string text = string.Format("Unable to create Sharing Circle. Please make sure your credentials are valid.\n\nUsername: {0}", ConfigManager.Instance.UserName);

								MessageBox.Show(this, text, "Authentication Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);

								bSuccess = false;
							}
							else
							{
								// AT1455: Popup a maintenance message dialog windows for WMware Crash
								MaintenanceMessage maintenanceForm = new MaintenanceMessage();
								// Any other failure code shows a modal maintenance dialog and
								// returns false.
								maintenanceForm.ShowDialog();

								bSuccess = false;
							}
						}
						else if(inviteResponse.isValidStatus())
						{
							bSuccess = true;
						}
					}
				}
				catch(Exception e)
				{
					MessageBox.Show(this, e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

					bSuccess = false;
				}
			}

			return bSuccess;
		}

		/// <summary>
		/// Trims the box text. If reading it throws, the error is logged and the last stored
		/// mJobName is returned.
		/// </summary>
		public string GetJobName()
		{
			//AT1079 Remove trailing spaces in Share Name
			try
			{
				mJobName = mShareId.Text;
				mJobName = mJobName.Trim();
			}
			catch( Exception error )
			{

				DBG.ERROR( "GetJobName: " + error.ToString() );
			}

			return mJobName;
		}

		/// <summary>
		/// Does not change the text box, so the next GetJobName call replaces this value with the
		/// box text.
		/// </summary>
		public void SetJobName(string name)
		{
			mJobName = name;
		}

		public bool IsPasswordValid(string password)
		{
			return true;
		}

		public bool  IsV1Job()
		{
			return false;
		}

		public SpaceInfo GetSpaceInformation(Settings config)
		{
			return ShareProvider.GetSpaceInformation(config);
		}

		public void HideOptionsPanel()
		{
			return;
		}

		// Code to support migration to V2 of the ShareProvider (V2 = DataClad naming)

		private string[] EnumExistingBackupSetNames(string task)
		{
			// Searches every XML file under the instance directory and its subfolders. A missing
			// directory gives an empty array. Each file whose ProviderSettings/AutoShareTask
			// matches the task (ignoring case) adds its Instance/User Name. These are the same two
			// keys SerializeSettings writes.
			ArrayList backupSetNames = new ArrayList();

			string instanceDir = ConfigManager.Instance.InstanceDir;

			if(!Directory.Exists(instanceDir))
			{
				return (string[]) backupSetNames.ToArray(typeof(string));
			}

			string[] instances = Directory.GetFiles(instanceDir, "*.xml", SearchOption.AllDirectories);

			if(0 < instances.Length)
			{
				Settings settings;

				string backupSetName;
				string providerName;

				foreach(string filename in instances)
				{
					settings = new Settings(string.Empty, filename);

					backupSetName = settings.GetSettingStr("Instance",         "User Name",        string.Empty);
					providerName  = settings.GetSettingStr("ProviderSettings", "AutoShareTask", string.Empty);

					if(0 == string.Compare(providerName, task, true))
					{
						backupSetNames.Add(backupSetName);
					}
				}
			}

			return (string[]) backupSetNames.ToArray(typeof(string));
		}
		// *** END Code to support DataClad migration ***

		// *** Code to support AutoShareUpload DataClad (V2) migration ***
		public Settings SerializeSettings()
		{
			// GetTempFileName creates an empty file. It is deleted when there are no initial
			// settings; otherwise it is overwritten with a copy, so the original settings file is
			// never changed.
			string tempFilename = Path.GetTempFileName();

			if (null == mInitialSettings)
			{
				File.Delete(tempFilename);
			}
			else
			{
				File.Copy(mInitialSettings.XMLFileName, tempFilename, true);
			}

			Settings settings = new Settings(string.Empty, tempFilename);

			settings.SaveSettingStr("ProviderSettings", "ShareId", mShareId.Text);

			bool isPrivateShare       = mSharingCircleOptions.IsSharePrivate();
			bool isCommunityaccessRWs = mSharingCircleOptions.IsShareWritable();

			settings.SaveSettingStr("ProviderSettings", "PrivateShare",         isPrivateShare.ToString());
			settings.SaveSettingStr("ProviderSettings", "EnableCommunityAccess", isCommunityaccessRWs.ToString());

			//AT1501 Change usermachine rules so we can uniquely identify shareids
			string usermachine = mShareId.Text;
			// The share name serves as usermachine, as the instance User Name that
			// EnumExistingBackupSetNames reads back, and as ShareName further down.
			settings.SaveSettingStr("ProviderSettings", "usermachine", usermachine); 
			settings.SaveSettingStr("Instance", "User Name", usermachine); 
			settings.SaveSettingStr("ProviderSettings", "AutoShareTask", AutoShareTask.Share.ToString());

			string shareDescription = mShareDescription.Text;

			if (shareDescription.Length > 0)
			{
				shareDescription = shareDescription.Trim();
			}

			if(shareDescription != mShareDescText) 
			{
				settings.SaveSettingStr("ProviderSettings", "ShareDescription", shareDescription);
			}
			else 
			{
				settings.SaveSettingStr("ProviderSettings", "ShareDescription", string.Empty);
			}

			// The stored value is cast to string, so a non-string resize value throws here.
			if(null != mRuleConfig["photo_resize"])
			{
				settings.SaveSettingStr("ProviderSettings", "PhotoResize", ((string)mRuleConfig["photo_resize"]).ToString());
			}

			if(null != mRuleConfig["video_resize"])
			{
				settings.SaveSettingStr("ProviderSettings", "VideoResize", (string)mRuleConfig["video_resize"]); 
			}

			string ownerAlias = ConfigManager.Instance.UserName;
			settings.SaveSettingStr("ProviderSettings", "ShareOwner", ownerAlias);

			
			// Always enable this it will never apply to AutoShareUpload, but if we did allow PhotoShareDownload
			// backups, subscribers would not be allowed to subscribe to submitted shares while the download PC is
			// on (normal). This setting allows client-side (and maybe eventually server-side) validation of subscribe
			// enablement.
			settings.SaveSettingStr("ProviderSettings", "EnableSubscribe", true.ToString());

			// I have to set this because BackupUiApi requires POST_OPERATION_ARG_NAME to be fully qualified before it
			// will run the post operations code. The code uses shareName to determine if POST_OPERATION_ARG_NAME is
			// fully qualified or not, so if we don't set it, POST_OPERATION_ARG_NAME will never get fully qualified,
			// and the post operation for Upload will never run. I use "usermachine" (usernamehostname is migration-safe
			// via the path manager) to be the same value as shareName, but this need not be the case. I could've just
			// called "ShareOwner-shareName" and the post operation would've received a nicely pathed share path. Whew...
			settings.SaveSettingStr("ProviderSettings", "ShareName", usermachine);

			//AT1321:Default "Download Folder"
			string basefolder = SpecialPaths.GetSpecialPath("[GartelixShare]");
			// The download folder is [GartelixShare]\<owner>\<share name>.
			basefolder = Path.Combine(basefolder, ownerAlias);
			// For example, a share named "Family" ends up as <share root>\<owner>\Family.
			basefolder = Path.Combine(basefolder, usermachine);
			settings.SaveSettingStr("ProviderSettings", "DownloadFolder", basefolder); 

			return settings;
		}
		// *** END AutoShareUpload DataClad (V2) migration code ***

		//AT1018, AT1065
		public string GetTask()
		{
			// The same task string that Initialize searches for and that SerializeSettings writes.
			return AutoShareTask.Share.ToString();
		}

		/// <summary>
		/// Rebuilds the name from the allowed characters only. A removed character before the caret
		/// moves the caret left by one: text "a#b" with the caret at 3 becomes "ab" with the caret
		/// at 2. Setting Text fires this handler again, but that second pass finds nothing to
		/// remove, so it stops there.
		/// </summary>
		private void mShareId_TextChanged(object sender, EventArgs e)
		{
			int    selectionStart = mShareId.SelectionStart;
			string text           = mShareId.Text;
			string newText        = string.Empty;

			bool hasInvalidChars = false;

			for(int i = 0; i < text.Length;i++)
			{
				char c = text[i];

				// Keeps only ASCII (below 128) letters, digits, whitespace, hyphen, underscore,
				// apostrophe and comma.
				if((c < 128) && (Char.IsLetterOrDigit(c) || Char.IsWhiteSpace(c) || (c == '-') || (c == '_') || (c == '\'') || (c == ',')))
				{
					newText = newText + c;
				}
				else
				{
					hasInvalidChars = true;

					if(i < selectionStart)
					{
						selectionStart--;
					}
				}
			}
			
			if(hasInvalidChars)
			{
				mShareId.Text = newText;

				// Keeps the adjusted caret within 0 to the new text length.
				if(selectionStart < 0)
				{
					selectionStart = 0;
				}

				if(selectionStart > newText.Length)
				{
					selectionStart = newText.Length;
				}

				mShareId.SelectionStart = selectionStart;

				Point toolTipPoint = new Point(0, mShareId.Size.Height + 5);
				// Shows the hint for 3000 ms, five pixels below the bottom edge of the box.
				mToolTip.Show("Please don't use special characters for your publish plan name (only use alphanumeric characters).", mShareId, toolTipPoint, 3000);
			}

			mJobName = mShareId.Text;
		}

		private void mLearnMoreLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			MessageBox.Show("Private sharing means that your photos and videos will NOT be made available to the public. Only people you invite can view them.", 
				"Private Sharing", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void PublishProviderConfigPanel_Load(object sender, EventArgs e)
		{
			mSharingCircleOptions.SetShareType(true);
			mSharingCircleOptions.SetSharePermission(true);
		}

		private void mShareDescription_Enter(object sender, EventArgs e)
		{
			// Clears the placeholder when the user enters the box, so they start typing in an
			// empty field.
			if(mShareDescription.Text == mShareDescText) 
			{
				mShareDescription.Text = "";
			}
		}

		private void mShareDescription_Leave(object sender, EventArgs e)
		{
			string shareDescription = mShareDescription.Text;

			if (shareDescription.Length > 0)
			{
				shareDescription=shareDescription.Trim();
			}

			// Puts the placeholder back when the box is left empty or holds only whitespace.
			if (String.IsNullOrEmpty(shareDescription))
			{
				mShareDescription.Text = mShareDescText;	
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.mShareId = new System.Windows.Forms.TextBox();
            this.mShareNameLabel = new System.Windows.Forms.Label();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mShareDescription = new System.Windows.Forms.TextBox();
            this.mSharingCircleOptions = new Galvilix.BMU.Configuration.SharingCircleOptions();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mShareId
            // 
            this.mShareId.Location = new System.Drawing.Point(17, 31);
            this.mShareId.MaxLength = 60;
            this.mShareId.Name = "mShareId";
            this.mShareId.Size = new System.Drawing.Size(499, 20);
            this.mShareId.TabIndex = 1;
            this.mShareId.TextChanged += new System.EventHandler(this.mShareId_TextChanged);
            // 
            // mShareNameLabel
            // 
            this.mShareNameLabel.AutoSize = true;
            this.mShareNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.mShareNameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mShareNameLabel.Location = new System.Drawing.Point(15, 9);
            this.mShareNameLabel.Name = "mShareNameLabel";
            this.mShareNameLabel.Size = new System.Drawing.Size(353, 13);
            this.mShareNameLabel.TabIndex = 14;
            this.mShareNameLabel.Text = "Name your Sharing Circle (e.g.\"Family\", \"Co-workers\", \"College Buddies\")";
            this.mShareNameLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // mToolTip
            // 
            this.mToolTip.UseAnimation = false;
            // 
            // mShareDescription
            // 
            this.mShareDescription.Location = new System.Drawing.Point(18, 58);
            this.mShareDescription.MaxLength = 200;
            this.mShareDescription.Multiline = true;
            this.mShareDescription.Name = "mShareDescription";
            this.mShareDescription.Size = new System.Drawing.Size(498, 71);
            this.mShareDescription.TabIndex = 2;
            this.mShareDescription.Text = "Description (200 characters maximum)";
            this.mShareDescription.Leave += new System.EventHandler(this.mShareDescription_Leave);
            this.mShareDescription.Enter += new System.EventHandler(this.mShareDescription_Enter);
            // 
            // mSharingCircleOptions
            // 
            this.mSharingCircleOptions.BackColor = System.Drawing.Color.Gainsboro;
            this.mSharingCircleOptions.Button1Text = null;
            this.mSharingCircleOptions.Button2Text = null;
            this.mSharingCircleOptions.Description = null;
            this.mSharingCircleOptions.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mSharingCircleOptions.IsLastPage = false;
            this.mSharingCircleOptions.Location = new System.Drawing.Point(10, 56);
            this.mSharingCircleOptions.Margin = new System.Windows.Forms.Padding(4);
            this.mSharingCircleOptions.Name = "mSharingCircleOptions";
            this.mSharingCircleOptions.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.mSharingCircleOptions.Size = new System.Drawing.Size(521, 227);
            this.mSharingCircleOptions.TabIndex = 15;
            this.mSharingCircleOptions.Title = null;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(263, 314);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(238, 25);
            this.label6.TabIndex = 16;
            this.label6.Text = "To continue, click \'Next\'";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(14, 274);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(343, 20);
            this.label1.TabIndex = 24;
            this.label1.Text = "Temporary layout... New design in BETA...";
            // 
            // PublishConfigPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.mSharingCircleOptions);
            this.Controls.Add(this.mShareDescription);
            this.Controls.Add(this.mShareNameLabel);
            this.Controls.Add(this.mShareId);
            this.Name = "PublishConfigPanel";
            this.Size = new System.Drawing.Size(535, 367);
            this.Load += new System.EventHandler(this.PublishProviderConfigPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}
