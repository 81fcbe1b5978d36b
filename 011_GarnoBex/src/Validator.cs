/*
 * Stamps an XML file with two MD5-based hashes and later checks them: a self-hash element computed
 * from the document's own XML plus a fixed constant, and a root-hash element computed from every
 * file under a folder. Each public method takes the shared lock and reloads the file into the
 * single static document through LoadXmlDoc, then works on that in-memory copy. The Add methods
 * save it back, while the Check methods only compare. Computing either hash first detaches any
 * existing element of that kind, so recomputing replaces it rather than adding a second one. The
 * self-hash covers all remaining XML, including a root-hash element, so AddRootHash must run
 * before AddSelfHash or a later CheckValidity fails.
 */
using System;
using System.IO;
using System.Xml;

namespace GarnoBex
{
    /// <summary>
    /// Validates Xml.
    /// </summary>
    public class Validator : HashComputer
    {
        /// <summary>
        /// Single document shared by every method; each LoadXmlDoc replaces it, so it must only be
        /// touched while syncObject is held.
        /// </summary>
        private static XmlDocument _xmlDoc;
        private static string hashNodeName = "self-hash";
        /// <summary>
        /// Its hash is appended to the document text before hashing, so a stored self-hash only
        /// matches when it was computed with this same constant.
        /// </summary>
        private static string programConstant = "PROGRAM_CONSTANT_PLACEHOLDER";
        private static Object syncObject = new Object();
        private static string rootPluginFolderHash = "root-hash";
        /// <summary>
        /// Appends the hash of the Xml Document to the Xml Document and saves it back to the path given in the input parameter.
        /// </summary>
        /// <param name="pathToXmlFile"></param>
        /// <returns>True if successfully computed and added the hash of the Xml Document else false</returns>
        public static bool AddSelfHash(String pathToXmlFile)
        {
            // The lock spans load, hash and save, so no other caller can replace _xmlDoc between
            // those steps.
            lock (syncObject)
            {
                bool pass = false;
                if (LoadXmlDoc(pathToXmlFile))
                {
                    // AddHash detaches any existing self-hash element before hashing, so running
                    // this twice leaves one element holding a fresh value.
                    if (AddHash())
                    {
                        try
                        {
                            _xmlDoc.Save(pathToXmlFile);
                            pass = true;
                        }
                        catch (XmlException e)
                        {
                            Console.WriteLine(e.Message);
                            // XML errors from Save reach the caller, while a denied write below is
                            // only logged and reported as false; other IO exceptions from Save are
                            // not caught here.
                            throw;
                        }
                        catch (UnauthorizedAccessException e)
                        {
                            Console.WriteLine(e.Message);
                            pass = false;
                        }
                    }
                }
                return pass;
            }
        }

        public static bool AddRootHash(String pathToXmlFile, String rootPath)
        {
            lock (syncObject)
            {
                bool pass = false;
                if (LoadXmlDoc(pathToXmlFile))
                {
                    // The folder hash does not depend on the XML, so the element is just
                    // refreshed; appending it changes the XML, which breaks any self-hash added
                    // earlier.
                    if (AddRootHash(rootPath))
                    {
                        try
                        {
                            _xmlDoc.Save(pathToXmlFile);
                            pass = true;
                        }
                        catch (XmlException e)
                        {
                            Console.WriteLine(e.Message);
                            throw;
                        }
                        catch (UnauthorizedAccessException e)
                        {
                            Console.WriteLine(e.Message);
                            pass = false;
                        }
                    }
                }
                return pass;
            }
        }

        /// <summary>
        /// Validates the root folder hash stored in the Xml Document present in the supplied file path.
        /// </summary>
        /// <param name="pathToXmlFile"></param>
        /// <returns>True if the folder matches the stored hash else false</returns>
        public static bool CheckRootValidity(string pathToXmlFile, String rootPath)
        {
            lock (syncObject)
            {
                if (LoadXmlDoc(pathToXmlFile))
                {
                    if (ValidateRoot(rootPath))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Compares the stored root-hash text with a fresh folder hash; both are 32 lowercase hex
        /// characters from 16 MD5 bytes, so ordinal Equals fits. A missing element gives false, and
        /// an empty folder hashes a new Guid on each call, so it practically never matches.
        /// </summary>
        private static bool ValidateRoot(string rootPath)
        {
            bool pass = false;
            try
            {
                XmlNode rootPluginNode = GetRootPluginHashNode();
                if (rootPluginNode != null)
                {
                    if (ComputeValidatingRootHash(rootPath).Equals(rootPluginNode.InnerText))
                    {
                        pass = true;
                    }
                }
            }
            catch (NullReferenceException e)
            {
                Console.WriteLine(e.Message);
            }
            return pass;
        }

        /// <summary>
        /// Validates the Xml Document present in the supplied file path.
        /// </summary>
        /// <param name="pathToXmlFile"></param>
        /// <returns>True if Valid Content else false</returns>
        public static bool CheckValidity(String pathToXmlFile)
        {
            lock (syncObject)
            {
                if (LoadXmlDoc(pathToXmlFile))
                {
                    if (Validate())
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Replaces _xmlDoc even when loading fails, so after a false return the shared document is
        /// empty and callers must stop there.
        /// </summary>
        private static bool LoadXmlDoc(String path)
        {
            bool pass = false;
            _xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities named in the file are not fetched.
            _xmlDoc.XmlResolver = null;
            try
            {
                String text = File.ReadAllText(path);
                _xmlDoc.LoadXml(text);
                pass = true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                pass = false;
            }
            return pass;
        }

        /// <summary>
        /// Mutates the loaded document by detaching the first self-hash element found at any depth;
        /// RemoveChild is called on the root element, so that node is expected to be its direct
        /// child. The hash input is the remaining InnerXml followed by the constant's hex hash.
        /// </summary>
        private static String ComputeHash()
        {
            XmlNode hashNode = GetHashNode();
            if (hashNode != null)
            {
                _xmlDoc.DocumentElement.RemoveChild(hashNode);
            }
            return GetHash(_xmlDoc.InnerXml + Validator.GetHash(programConstant));
        }

        private static String ComputeRootHash(String rootPath)
        {
            XmlNode rootFolderNode = GetRootPluginHashNode();
            if (rootFolderNode != null)
            {
                _xmlDoc.DocumentElement.RemoveChild(rootFolderNode);
            }
            return GetRootHash(rootPath);
        }

        /// <summary>
        /// Detaches both hash elements, but GetRootHash reads only the folder, so the removal
        /// changes only the in-memory document, which the check path never saves.
        /// </summary>
        private static String ComputeValidatingRootHash(String rootPath)
        {
            XmlNode rootFolderNode = GetRootPluginHashNode();
            XmlNode hashNode = GetHashNode();

            if (rootFolderNode != null)
            {
                _xmlDoc.DocumentElement.RemoveChild(rootFolderNode);
            }

            if (hashNode != null)
            {
                _xmlDoc.DocumentElement.RemoveChild(hashNode);
            }
            return GetRootHash(rootPath);
        }

        /// <summary>
        /// GetHash always returns a string, so hash is never null and pass becomes true unless
        /// AppendChild throws.
        /// </summary>
        private static bool AddHash()
        {
            bool pass = false;
            String hash = ComputeHash();
            if (hash != null)
            {
                XmlNode parentNode = _xmlDoc.DocumentElement;
                XmlElement newNode = _xmlDoc.CreateElement(hashNodeName);
                newNode.InnerText = hash;
                try
                {
                    parentNode.AppendChild(newNode);
                    pass = true;
                }
                catch (ArgumentException e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                catch (InvalidOperationException e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
            }
            return pass;
        }

        private static bool AddRootHash(String rootPath)
        {
            bool pass = false;
            String hash = ComputeRootHash(rootPath);
            if (hash != null)
            {
                XmlNode parentNode = _xmlDoc.DocumentElement;
                XmlElement newNode = _xmlDoc.CreateElement(rootPluginFolderHash);
                newNode.InnerText = hash;
                try
                {
                    parentNode.AppendChild(newNode);
                    pass = true;
                }
                catch (ArgumentException e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                catch (InvalidOperationException e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
            }
            return pass;
        }

        private static XmlNode GetHashNode()
        {
            XmlNode node = null;

            try
            {
                // The '//' query returns the first matching element at any depth, in document
                // order.
                node = _xmlDoc.SelectSingleNode("//" + hashNodeName);
            }
            catch (System.Xml.XPath.XPathException e)
            {
                Console.WriteLine(e.Message);
                throw;
            }
            return node;
        }

        private static XmlNode GetRootPluginHashNode()
        {
            XmlNode node = null;
            try
            {
                node = _xmlDoc.SelectSingleNode("//" + rootPluginFolderHash);
            }
            catch (System.Xml.XPath.XPathException e)
            {
                Console.WriteLine(e.Message);
                throw e;
            }
            return node;
        }

        private static bool Validate()
        {
            bool pass = false;
            try
            {
                XmlNode hashNode = GetHashNode();
                if (hashNode != null)
                {
                    // ComputeHash runs before InnerText is read and detaches hashNode, but the
                    // detached node keeps its text, so the comparison still uses the stored value.
                    if (ComputeHash().Equals(hashNode.InnerText))
                    {
                        pass = true;
                    }
                }
            }
            catch (NullReferenceException e)
            {
                Console.WriteLine(e.Message);
            }
            return pass;
        }
    }
}
