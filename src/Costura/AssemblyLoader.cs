/*
 * Resolves failed assembly loads from copies embedded as manifest resources of the executing
 * assembly. Attach hooks ResolveAssembly onto the current AppDomain's AssemblyResolve event once.
 * For each failed load, ResolveAssembly first returns any assembly already loaded with the same
 * simple name and culture. Otherwise it looks the lowercased name up in the tables the static
 * constructor fills, inflates the resource if its name ends in .compressed, and loads the bytes,
 * adding symbols when a symbol resource exists. Names that find no resource are kept in a
 * lock-guarded cache, so later requests for them return null at once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;

namespace Costura
{
    internal static class AssemblyLoader
    {
        /// <summary>
        /// A null culture becomes an empty string, which is also the invariant culture's Name, so a
        /// null culture and a neutral one compare equal.
        /// </summary>
        private static String CultureToString(CultureInfo culture)
        {
            if (culture == null) return "";
            return culture.Name;
        }

        /// <summary>
        /// Matches on simple name and culture only, ignoring case, version and public key token, so
        /// any loaded version satisfies the request; returns null when nothing matches.
        /// </summary>
        private static Assembly ReadExistingAssembly(AssemblyName name)
        {
            var appDomain = AppDomain.CurrentDomain;
            var loadedAssemblies = appDomain.GetAssemblies();
            foreach (var loadedAssembly in loadedAssemblies)
            {
                var assemblyName = loadedAssembly.GetName();
                if (String.Equals(assemblyName.Name, name.Name, StringComparison.InvariantCultureIgnoreCase) && String.Equals(CultureToString(assemblyName.CultureInfo), CultureToString(name.CultureInfo), StringComparison.InvariantCultureIgnoreCase))
                {
                    return loadedAssembly;
                }
            }

            return null;
        }

        /// <summary>
        /// Loops until Read returns 0, and each pass writes only the count actually read, which may
        /// be less than the buffer size.
        /// </summary>
        private static void CopyTo(Stream source, Stream destination)
        {
            var buffer = new byte[81920];
            int read;
            while ((read = source.Read(buffer, 0, buffer.Length)) != 0)
                destination.Write(buffer, 0, read);
        }

        /// <summary>
        /// A compressed resource is inflated fully into memory and rewound to position 0, so
        /// callers get a stream with a known Length, which ReadStream relies on. The resource and
        /// deflate streams close when the using block ends, but the memory stream stays open. Any
        /// other name returns the raw resource stream, or null when no such resource exists.
        /// </summary>
        private static Stream LoadStream(String fullName)
        {
            var curAsm = Assembly.GetExecutingAssembly();

            if (fullName.EndsWith(".compressed"))
            {
                using (var compressedStream = curAsm.GetManifestResourceStream(fullName))
                using (var deflateStream = new DeflateStream(compressedStream, CompressionMode.Decompress))
                {
                    var memStream = new MemoryStream();
                    CopyTo(deflateStream, memStream);
                    memStream.Position = 0;

                    return memStream;
                }
            }

            return curAsm.GetManifestResourceStream(fullName);
        }

        /// <summary>
        /// A null result means the name has no entry, which ReadFromEmbeddedResources treats as not
        /// embedded.
        /// </summary>
        private static Stream LoadStream(Dictionary<String, String> resourceNames, String name)
        {
            if (resourceNames.TryGetValue(name, out var resourceName))
            {
                return LoadStream(resourceName);
            }

            return null;
        }

        /// <summary>
        /// Sizes the buffer from stream.Length, so the stream must report its length.
        /// </summary>
        private static byte[] ReadStream(Stream stream)
        {
            var buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);

            return buffer;
        }

        private static Assembly ReadFromEmbeddedResources(Dictionary<String, String> assemblyNames, Dictionary<String, String> symbolNames, AssemblyName requestedAssemblyName)
        {
            // Lookup key example: name Foo with culture de-DE gives de-DE.foo, and a neutral
            // culture gives just foo.
            var fullName = requestedAssemblyName.Name.ToLowerInvariant();
            if (requestedAssemblyName.CultureInfo != null && !String.IsNullOrEmpty(requestedAssemblyName.CultureInfo.Name))
            {
                fullName = requestedAssemblyName.CultureInfo.Name + "." + fullName;
            }

            byte[] assemblyData;
            using (var stream = LoadStream(assemblyNames, fullName))
            {
                if (stream == null) return null;
                assemblyData = ReadStream(stream);
            }

            // Symbols are optional: with a matching symbol resource the assembly is loaded
            // together with its symbols, otherwise from its bytes alone.
            using (var stream = LoadStream(symbolNames, fullName))
            {
                if (stream != null)
                {
                    var symbolData = ReadStream(stream);
                    return Assembly.Load(assemblyData, symbolData);
                }
            }

            return Assembly.Load(assemblyData);
        }

        /// <summary>
        /// Holds full requested names, as given in ResolveEventArgs.Name, that found no embedded
        /// resource; the value is always true and only presence is checked.
        /// </summary>
        private static Dictionary<String, Boolean> nullCache = new Dictionary<String, Boolean>();
        private static Object nullCacheLock = new Object();

        public static Assembly ResolveAssembly(Object sender, ResolveEventArgs e)
        {
            // The lock guards only the dictionary, and resolution itself runs unlocked, so two
            // threads may resolve the same name at the same time.
            lock (nullCacheLock)
            {
                if (nullCache.ContainsKey(e.Name)) return null;
            }

            var requestedAssemblyName = new AssemblyName(e.Name);
            var existingAssembly = ReadExistingAssembly(requestedAssemblyName);
            if (existingAssembly != null)
            {
                return existingAssembly;
            }

            var assembly = ReadFromEmbeddedResources(assemblyNames, symbolNames, requestedAssemblyName);
            if (assembly == null)
            {
                lock (nullCacheLock)
                {
                    nullCache[e.Name] = true;
                }

                // A retargetable reference that is not embedded falls back to a normal load by
                // name; any other miss returns null and leaves the failure to the runtime.
                if ((requestedAssemblyName.Flags & AssemblyNameFlags.Retargetable) != 0)
                {
                    assembly = Assembly.Load(requestedAssemblyName);
                }
            }

            return assembly;
        }

        /// <summary>
        /// Keys are lowercased simple names, with a culture prefix for satellite assemblies; values
        /// are manifest resource names. Only costura has a symbol entry.
        /// </summary>
        static Dictionary<string, string> assemblyNames = new Dictionary<string, string>();
        static Dictionary<string, string> symbolNames = new Dictionary<string, string>();

        static AssemblyLoader()
        {
            assemblyNames.Add("costura", "costura.costura.dll.compressed");
            symbolNames.Add("costura", "costura.costura.pdb.compressed");
            assemblyNames.Add("gameloop.vdf", "costura.gameloop.vdf.dll.compressed");
            assemblyNames.Add("gameloop.vdf.jsonconverter", "costura.gameloop.vdf.jsonconverter.dll.compressed");
            assemblyNames.Add("newtonsoft.json", "costura.newtonsoft.json.dll.compressed");
            assemblyNames.Add("system.buffers", "costura.system.buffers.dll.compressed");
            assemblyNames.Add("system.diagnostics.diagnosticsource", "costura.system.diagnostics.diagnosticsource.dll.compressed");
            assemblyNames.Add("system.memory", "costura.system.memory.dll.compressed");
            assemblyNames.Add("system.numerics.vectors", "costura.system.numerics.vectors.dll.compressed");
            assemblyNames.Add("system.runtime.compilerservices.unsafe", "costura.system.runtime.compilerservices.unsafe.dll.compressed");
        }

        public static void Attach()
        {
            // Only the first caller sees the old value 0, so the handler is subscribed once even
            // when Attach runs repeatedly or on several threads.
            if (Interlocked.Exchange(ref isAttached, 1) == 1)
            {
                return;
            }

            var appDomain = AppDomain.CurrentDomain;
            appDomain.AssemblyResolve += ResolveAssembly;
        }

        /// <summary>
        /// 0 until Attach first runs, then 1.
        /// </summary>
        static Int32 isAttached;
    }
}
