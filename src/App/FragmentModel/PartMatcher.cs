/*
 * Looks up and stores steel-section records in a document context by their description. Records
 * match when abbreviation, name and standard agree, ignoring case. FindPart accepts only objects
 * of Part kind, TryFindPart falls back to other kinds, and StorePart uses FindPart to choose
 * between adding and replacing.
 */
namespace App.FragmentModel
{
    using System;
    using D;
    using NLog;
    using StringStore;
    using a;
    using ModelObjectInfo = Status.SteelSection;
    using ObjectKind = Status.StatusCode;

    public static class PartMatcher
    {
        /// <summary>
        /// A null Description, or a null among its three strings, throws here.
        /// </summary>
        private static bool SameDescription(ModelObjectInfo info, ModelObjectInfo reference)
        {
            return info.Description.Abbreviation.ToLower().Equals(reference.Description.Abbreviation.ToLower())
                   && info.Description.Name.ToLower().Equals(reference.Description.Name.ToLower())
                   && info.Description.Standard.ToLower().Equals(reference.Description.Standard.ToLower());
        }

        public static ModelObjectInfo FindPart(this IDocumentContext context, ModelObjectInfo reference)
        {
            return context.FindObject(item => (item.Description.Type == ObjectKind.Part) && PartMatcher.SameDescription(item, reference));
        }

        public static bool TryFindPart(this IDocumentContext context, ModelObjectInfo reference, ILogger logger, out ModelObjectInfo found)
        {
            logger.Debug(StringTable.StringAt1266());
            // A Part-kind match is preferred; other kinds are searched only when none is found.
            ModelObjectInfo match = context.FindObject(item => PartMatcher.SameDescription(item, reference) && (item.Description.Type == ObjectKind.Part));
            if (match == null)
            {
                logger.Debug(StringTable.StringAt1267());
                match = context.FindObject(item => PartMatcher.SameDescription(item, reference) && (item.Description.Type != ObjectKind.Part));
            }

            found = match;
            return match != null;
        }

        /// <summary>
        /// Если в базе существует цилиндр с тем же именем 
        /// и таким же стандартом и типом, то его нужно заменить,
        /// если же нет, то нужно добавить.
        /// </summary>
        public static ModelObjectInfo StorePart(this IDocumentContext context, ModelObjectInfo info, IFragmentNameResolver nameResolver, ILogger logger)
        {
            logger.Debug(StringTable.StringAt1268());

            // An object of another kind with the same description does not count here, so the
            // record is added.
            if (PartMatcher.FindPart(context, info) == null)
            {
                // The path is resolved only for new records; a replaced record keeps the path it
                // arrived with.
                var path = nameResolver.Resolve(info.FilePath, info);
                info.SetFilePath(path);
                context.Add(info);
                logger.Debug(StringTable.StringAt1269());
            }
            else
            {
                context.Replace(info);
                logger.Debug(StringTable.StringAt1270());
            }

            logger.Debug(StringTable.StringAt1271());
            return info;
        }
    }
}
