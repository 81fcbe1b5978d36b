/*
 * Loads parameter descriptions from an XML definition file into a static table keyed by integer
 * parameter id. Callers then query that table. Init should run before the getters, which otherwise
 * see an empty table and return null. Each Parameter element yields one PRGDescription per
 * Description child, holding its optional product attribute and its text.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Linq;

namespace NGPRGDefMachine
{
	public static class PRGDefMachine
	{
		/// <summary>
		/// Shared by all callers and never cleared, so a later Init call only adds ids not yet
		/// present.
		/// </summary>
		static Dictionary<int, List<PRGDescription>> ParameterDict = new Dictionary<int, List<PRGDescription>>();
		public static void Init(string DefFile)
		{
			if (File.Exists(DefFile))
			{

				int pId=0;
				XmlDocument xmlDoc =new XmlDocument();
				xmlDoc.XmlResolver = null;

				xmlDoc.LoadXml(File.ReadAllText(DefFile).Trim());

				XmlNodeList Parameters=xmlDoc.GetElementsByTagName("Parameter");


				foreach (XmlNode parameterNode in Parameters)
				{

					// The id is the trimmed text of the element's first child; for example, " 42 "
					// gives 42. Elements whose id does not parse are skipped.
					if(int.TryParse(parameterNode.FirstChild.InnerText.Trim(),out pId))
					{
						// The first Parameter with a given id wins, and later duplicates are
						// ignored.
						if ( !ParameterDict.ContainsKey( pId) )
						{
							XmlNodeList Descriptions = parameterNode.ChildNodes;
							List<PRGDescription> desList = new List<PRGDescription>();
							foreach (XmlNode node in Descriptions)
							{
								if(node.Name == "Description")
								{
									string model = null;
									string desText = null;
									if(node.Attributes["product"] != null) model = node.Attributes["product"].Value;
									desText = node.InnerText;
									PRGDescription prgDes = new PRGDescription();
									prgDes.SetSupportedModels(model);
									prgDes.SetDescription(desText);
									desList.Add(prgDes);
								}
								
							}
							ParameterDict.Add(pId,desList);
						}
					}

				}
			}
		}
		public static Dictionary<int, List<PRGDescription>> GetParaDict()
		{
			// An empty table is reported as null, not as an empty dictionary.
			if (ParameterDict.Count != 0)
			{
				return ParameterDict;
			}
			return null;
		}
		public static List<PRGDescription> GetParaDescription(int ParaID)
		{
			List<PRGDescription> descriptions = null;
			if(ParameterDict.Keys.Contains(ParaID))
			{
				descriptions = ParameterDict[ParaID];
			}
			return descriptions;
		}
	}
	public class PRGDescription
	{
		private string supportedModels = null;
		private string description = null;
		public void SetSupportedModels(string value)
		{
			this.supportedModels = value;
		}
		public string GetSupportedModels()
		{
			// A missing product attribute comes back as an empty string.
			if (string.IsNullOrEmpty(supportedModels))
			{
				return string.Empty;
			}
			else
			{
				return supportedModels;
			}
		}
		public void SetDescription(string value)
		{
			this.description = value;
		
		}
		public string GetDescription()
		{
			return this.description;
		}
	}
}
