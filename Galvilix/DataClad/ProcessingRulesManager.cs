using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Galvilix.Utility;

namespace Galvilix.DataClad
{
	/// <summary>Holds the rules of all plans, read from and saved to BackupRules.xml.</summary>
	public sealed class ProcessingRulesManager
	{
		public static readonly ProcessingRulesManager Instance = new ProcessingRulesManager();

		private static string sPathToRules;
		private ProcessingRules mRules = new ProcessingRules();

		private ProcessingRulesManager()
		{
		}

		/// <summary>The rules file; BackupRules.xml of the user's data folder unless set.</summary>
		public static string PathToRules
		{
			get { return sPathToRules ?? ConfigManager.Instance.AppDataPath("BackupRules.xml"); }
			set { sPathToRules = value; }
		}

		public ProcessingRules Rules
		{
			get { return mRules; }
		}

		/// <summary>Reads the rules file; without one the rules are empty.</summary>
		public void LoadRules()
		{
			ProcessingRules rules = new ProcessingRules();
			if (File.Exists(PathToRules))
			{
				rules.ReadXml(PathToRules);
				rules.AcceptChanges();
			}
			lock (this)
			{
				mRules = rules;
			}
		}

		/// <summary>Writes the rules to a temporary file first, then puts it in place.</summary>
		public void SafeSave(string path)
		{
			string temp = path + ".tmp";
			lock (this)
			{
				mRules.WriteXml(temp);
			}
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			File.Move(temp, path);
		}
	}

	/// <summary>Reading and changing ProcessingRules.</summary>
	public static class ProcessingRulesHelper
	{
		private static bool SameId(string a, string b)
		{
			return string.Equals(a.Trim('{', '}'), b.Trim('{', '}'), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>A new rule set holding copies of the rules of one plan (or provider type).</summary>
		public static ProcessingRules FilterByProviderID(ProcessingRules rules, string providerId, bool enabledOnly)
		{
			ProcessingRules filtered = new ProcessingRules();
			lock (rules)
			{
				foreach (ProcessingRules.ProcessingRuleRow row in rules.ProcessingRule)
				{
					if (row.RowState != System.Data.DataRowState.Deleted && SameId(row.ProviderID, providerId) && (!enabledOnly || row.Enabled))
					{
						filtered.ProcessingRule.ImportRow(row);
					}
				}
			}
			return filtered;
		}

		/// <summary>FilterByProviderID keeps no cache; nothing is left to clear.</summary>
		public static void ClearFilteredRuleCache()
		{
		}

		/// <summary>Adds the rules of one set to another; a rule with the same ID is replaced.</summary>
		public static void AddRules(ProcessingRules target, ProcessingRules source)
		{
			lock (target)
			{
				foreach (ProcessingRules.ProcessingRuleRow row in source.ProcessingRule)
				{
					for (int i = target.ProcessingRule.Count - 1; i >= 0; i--)
					{
						if (target.ProcessingRule[i].ID == row.ID)
						{
							target.ProcessingRule.Rows.RemoveAt(i);
						}
					}
					target.ProcessingRule.ImportRow(row);
				}
				target.AcceptChanges();
			}
		}

		/// <summary>Adds one folder rule of a plan.</summary>
		public static void AddRuleWithFilters(ProcessingRules rules, Guid id, bool enabled, bool isSystem, string type, string path, string action, Guid providerId, PathSpec spec)
		{
			ProcessingRules.ProcessingRuleRow row = rules.ProcessingRule.NewProcessingRuleRow();
			row.ID = id.ToString().ToUpper();
			row.Enabled = enabled;
			row.IsSystem = isSystem;
			row.Type = type ?? string.Empty;
			row.Path = path;
			row.Action = action;
			row.ProviderID = providerId.ToString().ToUpper();
			row.Recursive = spec == null || spec.Recursive;
			row.Extensions = spec == null ? string.Empty : string.Join(";", spec.Extensions);
			row.Exceptions = spec == null ? string.Empty : string.Join(";", spec.Exceptions);
			row.Tags = spec == null ? string.Empty : spec.Tags;
			rules.ProcessingRule.AddProcessingRuleRow(row);
		}

		/// <summary>The rule's folder with environment variables expanded.</summary>
		public static string GetLiteralPathForRow(ProcessingRules.ProcessingRuleRow row)
		{
			return Environment.ExpandEnvironmentVariables(row.Path);
		}

		public static bool HasTags(ProcessingRules.ProcessingRuleRow row)
		{
			return !string.IsNullOrEmpty(row.Tags);
		}

		private static string[] Split(string list)
		{
			return list.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
		}

		public static PathSpec PathSpecForRow(ProcessingRules.ProcessingRuleRow row)
		{
			return new PathSpec(GetLiteralPathForRow(row), row.Recursive, row.Tags, Split(row.Extensions), Split(row.Exceptions));
		}

		/// <summary>The folders of the rules that name one; with includeOnly, exclude rules are left out.</summary>
		public static PathSpec[] PathsForRules(ProcessingRules rules, bool includeOnly)
		{
			ArrayList specs = new ArrayList();
			foreach (ProcessingRules.ProcessingRuleRow row in rules.ProcessingRule)
			{
				if (row.Path.Length > 0 && (!includeOnly || !IsExclude(row)))
				{
					specs.Add(PathSpecForRow(row));
				}
			}
			return (PathSpec[])specs.ToArray(typeof(PathSpec));
		}

		public static PathSpec[] GetPathsForInstance(ProcessingRules rules, Guid instanceId)
		{
			return PathsForRules(FilterByProviderID(rules, instanceId.ToString(), true), true);
		}

		public static bool IsExclude(ProcessingRules.ProcessingRuleRow row)
		{
			return string.Equals(row.Action, "Exclude", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>True when a rule already covers the folder (the same folder, or a parent of a recursive rule).</summary>
		public static bool PathInRuleIgnoreTagRating(ProcessingRules rules, string folder)
		{
			string full = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar);
			foreach (ProcessingRules.ProcessingRuleRow row in rules.ProcessingRule)
			{
				if (row.Path.Length == 0)
				{
					continue;
				}
				string rulePath = Path.GetFullPath(GetLiteralPathForRow(row)).TrimEnd(Path.DirectorySeparatorChar);
				if (string.Equals(full, rulePath, StringComparison.OrdinalIgnoreCase) ||
					(row.Recursive && full.StartsWith(rulePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>True when the file's name matches one of the patterns (* and ? wildcards).</summary>
		public static bool MatchesAny(string fileName, string[] patterns)
		{
			foreach (string pattern in patterns)
			{
				string regex = "^" + Regex.Escape(pattern.Trim()).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
				if (Regex.IsMatch(fileName, regex, RegexOptions.IgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The rules of the plan that take this file: it lies in the rule's folder (or below, for a
		/// recursive rule), matches its patterns and none of its exceptions. Null when an exclude
		/// rule covers the file or no rule takes it.
		/// </summary>
		public static ProcessingRules.ProcessingRuleRow RuleForFile(ProcessingRules rules, string file)
		{
			ProcessingRules.ProcessingRuleRow taken = null;
			string dir = Path.GetDirectoryName(Path.GetFullPath(file));
			string name = Path.GetFileName(file);
			foreach (ProcessingRules.ProcessingRuleRow row in rules.ProcessingRule)
			{
				if (row.Path.Length == 0)
				{
					continue;
				}
				string rulePath = Path.GetFullPath(GetLiteralPathForRow(row)).TrimEnd(Path.DirectorySeparatorChar);
				bool inFolder = string.Equals(dir, rulePath, StringComparison.OrdinalIgnoreCase) ||
					(row.Recursive && dir.StartsWith(rulePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase));
				if (!inFolder)
				{
					continue;
				}
				string[] extensions = Split(row.Extensions);
				bool matches = (extensions.Length == 0 || MatchesAny(name, extensions)) && !MatchesAny(name, Split(row.Exceptions));
				if (!matches)
				{
					continue;
				}
				if (IsExclude(row))
				{
					return null;
				}
				taken = row;
			}
			return taken;
		}

		/// <summary>The rules of a share as the gallery server keeps them: the rules' XML with the resize choices.</summary>
		public static string GenerateRulesToPublish(ProcessingRules rules, string photoResize, string videoResize)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("<PublishRules PhotoResize=\"{0}\" VideoResize=\"{1}\">",
				System.Security.SecurityElement.Escape(photoResize ?? string.Empty),
				System.Security.SecurityElement.Escape(videoResize ?? string.Empty));
			if (rules != null)
			{
				sb.Append(rules.GetXml());
			}
			sb.Append("</PublishRules>");
			return sb.ToString();
		}
	}

	/// <summary>The patterns of files the engine never processes, from config\blacklist.txt.</summary>
	public sealed class Blacklist
	{
		public static readonly Blacklist Instance = new Blacklist();

		private string[] mPatterns = new string[0];

		private Blacklist()
		{
		}

		/// <summary>One pattern a line; empty lines and lines starting with # are skipped. A missing file gives none.</summary>
		public static string[] LoadFromFile(string path)
		{
			ArrayList patterns = new ArrayList();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					string pattern = line.Trim();
					if (pattern.Length > 0 && !pattern.StartsWith("#"))
					{
						patterns.Add(pattern);
					}
				}
			}
			return (string[])patterns.ToArray(typeof(string));
		}

		public void Set(string[] patterns)
		{
			mPatterns = patterns ?? new string[0];
		}

		/// <summary>True when the file's name matches a blacklist pattern.</summary>
		public bool IsBlacklisted(string path)
		{
			return ProcessingRulesHelper.MatchesAny(Path.GetFileName(path), mPatterns);
		}
	}
}
