/*
 * Turns a structure view into product items and writes them into a drawing document. CollectParts
 * visits each group, and CollectPart builds an ItemNode tree only for groups whose representative
 * model is a 3D Operation, adding the representative and every group item as children. AssignNames
 * gives codes, numbered downward, to the items that have a transform. WriteDocument resolves the
 * model file path, seeds counters in the parameter store and lets ReportBuilder2 generate pages
 * inside one change block, which is cancelled if anything fails.
 */
using App.Reports;
using App.Reports.Strings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace App.ReportEngine
{
    public class ElementBuilder
    {
        /// <summary>
        /// Groups for which CollectPart returns null are skipped, so the array can be shorter than
        /// the number of groups visited.
        /// </summary>
        public static IProductItem[] CollectParts(StructureView objProp)
        {
            List<IProductItem> modelsList = new List<IProductItem>();
            objProp.ForEachNode(delegate (ElementGroup value)
            {
                IProductItem _models = ElementBuilder.CollectPart(value);
                if (_models == null)
                {
                    return;
                }
                modelsList.Add(_models);
            });
            return modelsList.ToArray();
        }

        public static IProductItem CollectPart(ElementGroup objProperty)
        {
            IProductItem mSModel = null;
            // Only a representative whose model is a TFlex 3D Operation produces an item; every
            // other group yields null.
            if (objProperty.Representative().Model != null && objProperty.Representative().Model is TFlex.Model.Model3D.Operation)
            {
                ItemNode pr = new ItemNode(objProperty.Representative());
                pr.Position(1);

                // Set when the representative already appears among Items, so it is not added
                // twice. If the representative has a row, the match is by row ObjectId; otherwise
                // it is by model ObjectId among items that have no row.
                bool flag = false;

                foreach (StructureNode2 p in objProperty.Items)
                {
                    if (objProperty.Representative().Row != null)
                    {
                        if (p.Row != null && p.Row.ObjectId == objProperty.Representative().Row.ObjectId)
                        {
                            flag = true;
                            break;
                        }
                    }
                    else
                    if (objProperty.Representative().Model != null && p.Row == null && p.Model != null && p.Model.ObjectId == objProperty.Representative().Model.ObjectId)
                    {
                        flag = true;
                        break;
                    }
                }
                // When absent, the representative is added as the first child.
                if (!flag)
                {
                    ItemNode own = new ItemNode(objProperty.Representative());
                    own.Position(1);
                    pr.AddChild(own);
                }

                foreach (StructureNode2 p in objProperty.Items)
                {

                    ItemNode DataForMSModelOtherAttribParam = new ItemNode(p);
                    DataForMSModelOtherAttribParam.Position(1);

                    // An item with the same non-empty title as the root, a row, and a row
                    // different from the representative's sets the root's position to pr.Count() +
                    // 1.
                    if (!string.IsNullOrEmpty(DataForMSModelOtherAttribParam.Title()) && p.Row != null && objProperty.Representative().Row != null && DataForMSModelOtherAttribParam.Title() == pr.Title() && objProperty.Representative().Row != p.Row)
                    {
                        pr.Position(pr.Count() + 1);
                    }

                    pr.AddChild(DataForMSModelOtherAttribParam);
                }

                mSModel = pr;
            }
            return mSModel;
        }

        public object DefaultValue()
        {
            return null;
        }

        public string Title()
        {
            return StringTable.GetText212();
        }


        public string Description()
        {
            return E.BomFieldNames.cy();
        }


        public void AssignNames(IProductItem[] models)
        {
            List<IProductItem> cl = new List<IProductItem>();
            int i = 0;
            foreach (IProductItem m in models)
            {
                // Refresh is called on every item before its transform is tested.
                m.Refresh();
                if (m.Transform() != null)
                    cl.Add(m);
            }
            // Codes count downward in input order. With three items that have a transform, they
            // receive the GetText183 prefix followed by 3, 2 and 1.
            i = cl.Count;
            foreach (IProductItem m in cl)
            {
                m.Code(StringTable.GetText183() + i.ToString());
                i--;
            }
        }

        public int WriteDocument(IProductItem[] models, TFlex.Model.Document doc, string modelFile, ParameterStore userData)
        {
            ReportBuilder2 st = null;
            bool completedSuccessfully = false;

            try
            {
                string resolvedModelFile = ResolveModelPath(modelFile);

                // If the store has no entry under the resolved path, the entry under the original
                // name is copied there, so lookups by either name find it.
                if ((userData[resolvedModelFile] == null) || (userData[resolvedModelFile].ToString() == string.Empty))
                {
                    object userDataObjectLinkToModel = userData[modelFile];
                    if ((userDataObjectLinkToModel != null) && (userDataObjectLinkToModel.ToString() != string.Empty))
                        userData.SetValue(resolvedModelFile, userDataObjectLinkToModel);
                }

                st = new ReportBuilder2(doc, resolvedModelFile);

                // All edits happen inside one change block, which is applied and ended only after
                // page generation returns.
                doc.BeginChanges(E.BomFieldNames.CN());

                object modelObj = userData[resolvedModelFile];
                if (modelObj == null || modelObj.ToString() == string.Empty)
                {
                    modelObj = userData[modelFile];
                }

                st.Prefix(modelObj != null ? modelObj.ToString() : string.Empty);
                // Three counters are seeded before generation: GetText198 to 0, the CT key to the
                // number of items (0 when models is null), and the CF key to 1.
                userData.SetValue(StringTable.GetText198(), 0);
                userData.SetValue(E.BomFieldNames.CT(), (models != null) ? models.Length : 0);
                userData.SetValue(E.BomFieldNames.CF(), 1);
                int result = st.GeneratePages(models, userData);

                doc.ApplyChanges();
                doc.EndChanges();
                doc.MergeTwoTailUndoBlocks();

                completedSuccessfully = true;
                return result;
            }
            catch
            {
                // On any exception an open change block is cancelled and the exception is
                // rethrown. The builder is disposed in finally in every case.
                if (doc.IsChanging())
                {
                    doc.CancelChanges();
                }
                throw;
            }
            finally
            {
                if (st != null)
                {
                    st.Dispose();
                }

                // Also cancels an open block when the method leaves without reaching the success
                // flag.
                if (!completedSuccessfully && doc.IsChanging())
                {
                    doc.CancelChanges();
                }
            }
        }

        /// <summary>
        /// Throws ArgumentException for blank input. When the name matches the GetText215 pattern,
        /// groups 1 and 2 give a type and a name, which are joined under two fixed folders beside
        /// this assembly. If there is no match or no such file exists, the original name is
        /// returned.
        /// </summary>
        private static string ResolveModelPath(string modelFile)
        {
            if (string.IsNullOrWhiteSpace(modelFile))
            {
                throw new ArgumentException(StringTable.GetText213(), StringTable.GetText214());
            }

            var m = System.Text.RegularExpressions.Regex.Match(modelFile, StringTable.GetText215());
            if (!m.Success)
                return modelFile;

            string docType = m.Groups[1].Value;
            string docName = m.Groups[2].Value;

            var pluginUserDataPath = Path.GetDirectoryName(typeof(ElementBuilder).Assembly.Location) ?? string.Empty;
            var resolved = Path.GetFullPath(Path.Combine(pluginUserDataPath, StringTable.GetText216(), StringTable.GetText217(), docType, docName));

            if (!File.Exists(resolved))
            {
                return modelFile;
            }

            return resolved;
        }
    }
}
