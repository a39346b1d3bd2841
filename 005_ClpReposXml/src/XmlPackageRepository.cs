/*
 * Loads a package file in three steps: it deserializes the XML into FxPackage through the injected
 * file service, converts that into a domain Package, and stamps the file's bare name on the
 * result. LoadPackage turns three expected failure types into a null result, while cancellation
 * and other exceptions reach the caller.
 */
using System.IO;
using System;
using System.Xml.Serialization;
using System.Threading;
using ClpCore.Platform;
using ClpCore.Exceptions;
using ClpModel;
using ClpModel.Repos;

namespace Clp.Repos.Xml
{
    public class XmlPackageRepository : ICXPRepository
    {
        private readonly IFileSvc _fs;

        public XmlPackageRepository(IFileSvc fs)
        {
            _fs = fs;
        }

        /// <summary>
        /// InvalidOperationException covers both malformed XML, which XmlSerializer reports that
        /// way, and part-style mismatches. OperationCanceledException is not among the caught types
        /// and propagates.
        /// </summary>
        public override Package LoadPackage(string fullPackageFilenameAndPath, CancellationToken ct)
        {
            Package p = null;
            try
            {
                p = LoadPackageFromFilenameWithPathAndExtension(fullPackageFilenameAndPath, ct);
            }
            catch (InvalidOperationException)
            {
                // just return null
            }
            catch (BadSchemaException)
            {
                // just return null
            }
            catch (DeserValidationException)
            {
                // just return null
            }
            return p;
        }

        private Package LoadPackageFromFilenameWithPathAndExtension(string filename, CancellationToken ct)
        {
            FxPackage pkg = LoadXml(filename);
            // Cancellation is checked once, between parsing and conversion, and the token is also
            // passed to the domain converter.
            ct.ThrowIfCancellationRequested();
            DomainConverter conv = new DomainConverter();
            Package domainModelRO = conv.BuildDomainObjectGraph(pkg, ct);
            domainModelRO.FilenameWithoutPathOrExtension = _fs.GetFileNameWithoutExtension(filename);
            return domainModelRO;
        }

        private FxPackage LoadXml(string filenameWithPathAndExtension)
        {
            FxPackage pkg = null;
            XmlSerializer ser = new XmlSerializer(typeof(FxPackage));
            // The using block disposes the reader even when Deserialize throws.
            using (TextReader r = _fs.CreateTextReader(filenameWithPathAndExtension))
            {
                pkg = (FxPackage)ser.Deserialize(r);
            }
            return pkg;
        }
    }
}
