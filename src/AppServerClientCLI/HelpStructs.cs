/*
 * These are plain data holders for help: categories group command ids, argument entries describe
 * parameters, and each help entry links back to its category and carries flags for how it is
 * shown.
 */
using System;

namespace AppServerClientCLI
{
    public class HelpCategory
    {
        public string name;
        public int[] commands;
        public bool internalcmds = false;
        public HelpCategory[] refcategory = null;
    }

    public class HelpArgEntry
    {
        public string name;
        public bool mandatory;
        public string description;
    }

    public partial class HelpInfoEntry
    {
        public string command;
        public string[] alternatecmds;
        public string description;
        public string arguments;
        public HelpArgEntry[] argsmeaning;
        public int[] returns;
        public string[] notes;
        public string[] examples;
        public string[] output;

        public HelpCategory category;
        public int[] overrideseealso = null;

        public bool IsCategory(string check)
        {
            // The wildcard "*" matches every entry; any other value is compared ignoring case, so
            // "version" matches category "Version". The category field must be set, or this
            // throws.
            if(check == "*" || string.Equals(category.name, check, StringComparison.OrdinalIgnoreCase))
                return true;
            return false;
        }

        public bool undocumented = false;
        public bool returnsnotneeded = false;
        public bool nooutput = false;
    }
}
