/*
 * Serves caption, message, link and error texts through static read-only properties. Each property
 * asks GetNodeValue for an XML element named after itself and falls back to a built-in English
 * string. GetNodeValue takes a shared lock and calls LoadXmlDocument, which builds a fresh
 * XmlDocument from the file under the static Path directory that matches the language reported by
 * Localization.GetCurrentLanguage. It then selects the matching child of the root Language
 * element. All lookups share the static doc field and the syncRoot lock, so Path has to be set
 * before lookups can return translated text. A missing file or element yields the default text
 * instead of an exception.
 */
using System;
using System.Diagnostics;
using System.Xml;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;

#pragma warning disable 1591

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources
{
    /// <summary>
    /// Holds only static members, so the loaded document, the lock and Path are shared by every
    /// caller in the process. Nothing here is per-instance, even though the class itself is not
    /// declared static and can be instantiated.
    /// </summary>
    public class Language
    {
        /// <summary>
        /// The document most recently loaded by LoadXmlDocument. It is replaced by a new
        /// XmlDocument on every lookup and set to null when a load fails or ResetLanguage starts.
        /// Code in this class reads or writes it only while syncRoot is held.
        /// </summary>
        static XmlDocument doc;
        static string path;
        /// <summary>
        /// Serializes GetNodeValue and ResetLanguage, so no lookup reads doc while another thread
        /// is replacing or clearing it. LoadXmlDocument takes no lock of its own and relies on both
        /// of its callers already holding this one.
        /// </summary>
        static readonly object syncRoot = new object();

        /// <summary>
        /// Directory that holds the language files; LoadXmlDocument appends a backslash and
        /// Language.en, Language.es or Language.pt to it. It is read without the lock, so a change
        /// made while lookups run affects whichever load reads it next. If it is null,
        /// string.Format inserts an empty string and the load targets a path that starts with the
        /// backslash.
        /// </summary>
        public static string Path { get; set; }

        /// <summary>
        /// The default ends in a colon and a space so that detail can be appended: adding "disk
        /// full" gives "Error pausing import: disk full". A translated entry needs its own trailing
        /// space, because the element's text is returned without trimming.
        /// </summary>
        public static string Message_ErrorPausingImport { get { return GetNodeValue("Message_ErrorPausingImport", "Error pausing import: "); } }
        /// <summary>
        /// Same prefix pattern as the pausing message: the default ends with a colon and a space
        /// ready for appended detail. If the language file drops that space, the appended text runs
        /// straight into the colon.
        /// </summary>
        public static string Message_ErrorResumingImport { get { return GetNodeValue("Message_ErrorResumingImport", "Error resuming import: "); } }
        /// <summary>
        /// A third prefix-style message with the same trailing colon and space; it has no
        /// placeholder, so any detail is joined by concatenation rather than string.Format.
        /// </summary>
        public static string Message_ErrorMovingFiles { get { return GetNodeValue("Message_ErrorMovingFiles", "Error moving files: "); } }
        
        /// <summary>
        /// Every Caption_ property follows one rule: the property name is also the element name.
        /// Renaming a property without renaming its element in each language file makes that
        /// caption fall back to its English default in every language.
        /// </summary>
        public static string Caption_TargetFolder { get { return GetNodeValue("Caption_TargetFolder", "Target folder"); } }
        public static string Caption_OK { get { return GetNodeValue("Caption_OK", "OK"); } }
        public static string Caption_Cancel { get { return GetNodeValue("Caption_Cancel", "Cancel"); } }
        /// <summary>
        /// Its default matches the one Caption_ExportFormat returns, but the two read different
        /// elements. A language file can therefore translate them differently or leave one of them
        /// untranslated.
        /// </summary>
        public static string Caption_Format { get { return GetNodeValue("Caption_Format", "Export Format"); } }

        /// <summary>
        /// Export format choices: each option label is its own element, so the file must hold both
        /// for the pair to appear in one language.
        /// </summary>
        public static string Caption_TraditionalFormat { get { return GetNodeValue("Caption_TraditionalFormat", "Traditional format"); } }
        public static string Caption_OneValueTotalized { get { return GetNodeValue("Caption_OneValueTotalized", "One value totalized"); } }
      
        public static string Caption_ProcessPercent { get { return GetNodeValue("Caption_ProcessPercent", "Process Percent"); } }
        /// <summary>
        /// The element lookup is case-sensitive, so the language files must spell this key with a
        /// lower-case f. An element named with a capital F would not be found, and the default
        /// "File" would be returned.
        /// </summary>
        public static string Caption_file { get { return GetNodeValue("Caption_file", "File"); } }
        public static string Caption_FileType { get { return GetNodeValue("Caption_FileType", "File Type"); } }
        /// <summary>
        /// File type and file origin labels are plain text with no placeholder; they can be shown
        /// directly without formatting.
        /// </summary>
        public static string Caption_FileOrigin { get { return GetNodeValue("Caption_FileOrigin", "File Origin"); } }
        public static string Caption_ProcessDescription { get { return GetNodeValue("Caption_ProcessDescription", "Process Description"); } }

        #region Webservice Menu

        /// <summary>
        /// The key says Configuration while the default says Settings. Only the key must match the
        /// language file, and until it does, this returns the same text as Caption_Settings.
        /// </summary>
        public static string Caption_Configuration { get { return GetNodeValue("Caption_Configuration", "Settings"); } }
        public static string Caption_Help { get { return GetNodeValue("Caption_Help", "Help"); } }
        public static string Caption_Windows { get { return GetNodeValue("Caption_Windows", "Windows"); } }
        /// <summary>
        /// The trailing ellipsis is part of the text, so it appears only if the translated entry
        /// keeps it as well.
        /// </summary>
        public static string Caption_Database { get { return GetNodeValue("Caption_Database", "Database connection..."); } }
        /// <summary>
        /// Import log and imports labels read separate elements, even though the two words are
        /// close.
        /// </summary>
        public static string Caption_ImportLog { get { return GetNodeValue("Caption_ImportLog", "Import Log"); } }
        public static string Caption_Imports { get { return GetNodeValue("Caption_Imports", "Imports"); } }
        public static string Caption_DeviceId { get { return GetNodeValue("Caption_DeviceId", "Device ID"); } }
        /// <summary>
        /// Start and end date labels, like the From and To labels here, are whole words; no date
        /// value is formatted into them.
        /// </summary>
        public static string Caption_EndDate { get { return GetNodeValue("Caption_EndDate", "End Date"); } }
        public static string Caption_From { get { return GetNodeValue("Caption_From", "From"); } }
        public static string Caption_ImportDate { get { return GetNodeValue("Caption_ImportDate", "Import Date"); } }
        public static string Caption_Message { get { return GetNodeValue("Caption_Message", "Message"); } }
        public static string Caption_StartDate { get { return GetNodeValue("Caption_StartDate", "Start Date"); } }
        public static string Caption_Status { get { return GetNodeValue("Caption_Status", "Status"); } }
        /// <summary>
        /// "Status code" is a separate element from Caption_Status, so the two can be translated
        /// independently.
        /// </summary>
        public static string Caption_StatusCode { get { return GetNodeValue("Caption_StatusCode", "Status code"); } }
        public static string Caption_To { get { return GetNodeValue("Caption_To", "To"); } }
        public static string Caption_Exports { get { return GetNodeValue("Caption_Exports", "Exports"); } }
        public static string Caption_Exit { get { return GetNodeValue("Caption_Exit", "Exit"); } }
        public static string Caption_Pause { get { return GetNodeValue("Caption_Pause", "Pause"); } }
        public static string Caption_Play { get { return GetNodeValue("Caption_Play", "Play"); } }
        /// <summary>
        /// The "(s)" in the default marks the unit as seconds. This property supplies only the
        /// label; no number is formatted into it.
        /// </summary>
        public static string Caption_EllapsedTime { get { return GetNodeValue("Caption_EllapsedTime", "Ellapsed Time (s)"); } }
        /// <summary>
        /// Both menu labels end in an ellipsis that is part of the stored text, not added by the
        /// code.
        /// </summary>
        public static string Caption_WorkstationSettings { get { return GetNodeValue("Caption_WorkstationSettings", "Workstation settings..."); } }
        public static string Caption_ImportSettings { get { return GetNodeValue("Caption_ImportSettings", "Import/Export settings..."); } }
        public static string Caption_LanguageConfiguration { get { return GetNodeValue("Caption_LanguageConfiguration", "Language Configuration"); } }
        public static string Caption_LanguageStr { get { return GetNodeValue("Caption_LanguageStr", "Language"); } }
        /// <summary>
        /// Language names are looked up like any other caption, so they come from the file of the
        /// currently selected language. With the Spanish file loaded, this returns whatever that
        /// file stores under Caption_English.
        /// </summary>
        public static string Caption_English { get { return GetNodeValue("Caption_English", "English"); } }
        /// <summary>
        /// Paired with Caption_English and Caption_Portuguese; together they name the three
        /// languages whose files LoadXmlDocument can open.
        /// </summary>
        public static string Caption_Spanish { get { return GetNodeValue("Caption_Spanish", "Spanish"); } }
        public static string Caption_StyleConfiguration { get { return GetNodeValue("Caption_StyleConfiguration", "Style configuration"); } }
        public static string Caption_Style { get { return GetNodeValue("Caption_Style", "Style"); } }
        public static string Caption_Folders { get { return GetNodeValue("Caption_Folders", "Folders"); } }
        /// <summary>
        /// The default is plural here while the unsuccessful counterpart is singular. Each comes
        /// from its own element, so the language file decides the final wording of both.
        /// </summary>
        public static string Caption_SuccessFolder { get { return GetNodeValue("Caption_SuccessFolder", "Success Folders"); } }
        public static string Caption_UnSuccessFolder { get { return GetNodeValue("Caption_UnSuccessFolder", "Unsuccessful folder"); } }
        public static string Caption_Done { get { return GetNodeValue("Caption_Done", "Done"); } }
        public static string Caption_Information { get { return GetNodeValue("Caption_Information", "Information"); } }
        /// <summary>
        /// Window arrangement label; it is plain text and has nothing to do with layout logic in
        /// this class.
        /// </summary>
        public static string Caption_Cascade { get { return GetNodeValue("Caption_Cascade", "Cascade"); } }
        #endregion

        #region Buttons
        /// <summary>
        /// Button labels: plain words with no placeholders, so any translation can be shown as it
        /// is, without string.Format.
        /// </summary>
        public static string Caption_Refresh { get { return GetNodeValue("Caption_Refresh", "Refresh"); } }
        public static string Caption_Remove { get { return GetNodeValue("Caption_Remove", "Remove"); } }
        public static string Caption_Type { get { return GetNodeValue("Caption_Type", "Type"); } }
        public static string Caption_UserName { get { return GetNodeValue("Caption_UserName", "UserName"); } }
        /// <summary>
        /// Only the label text for the field; no credential value passes through this class.
        /// </summary>
        public static string Caption_Password { get { return GetNodeValue("Caption_Password", "Password"); } }
        #endregion
        public static string Caption_Add { get { return GetNodeValue("Caption_Add", "Add"); } }
        public static string Caption_Create { get { return GetNodeValue("Caption_Create", "Create"); } }
        public static string Caption_Edit { get { return GetNodeValue("Caption_Edit", "Edit"); } }
        public static string Caption_Delete { get { return GetNodeValue("Caption_Delete", "Delete"); } }
        /// <summary>
        /// Confirmation title only. The question that accompanies a delete lives in
        /// Message_ConfirmDelete and related Message_ entries, which are separate elements.
        /// </summary>
        public static string Caption_ConfirmDelete { get { return GetNodeValue("Caption_ConfirmDelete", "Confirm Delete"); } }
        public static string Caption_Details { get { return GetNodeValue("Caption_Details", "Details"); } }

        #region  General
        /// <summary>
        /// Time unit labels in the singular; the plural forms Caption_Hours and Caption_Minutes
        /// read other elements.
        /// </summary>
        public static string Caption_Day { get { return GetNodeValue("Caption_Day", "Day"); } }
        public static string Caption_Hour { get { return GetNodeValue("Caption_Hour", "Hour"); } }
        public static string Caption_Minute { get { return GetNodeValue("Caption_Minute", "Minute"); } }
        public static string Caption_Analysis { get { return GetNodeValue("Caption_Analysis", "Analysis"); } }
        /// <summary>
        /// The default repeats the key's own word, so until a language file supplies this element,
        /// that word is what is returned.
        /// </summary>
        public static string Caption_Gestion { get { return GetNodeValue("Caption_Gestion", "Gestion"); } }
        /// <summary>
        /// The key uses Pendant while the default text is Pending. Lookups use the key only, so the
        /// language files must carry an element named Caption_Pendant.
        /// </summary>
        public static string Caption_Pendant { get { return GetNodeValue("Caption_Pendant", "Pending"); } }
        /// <summary>
        /// Both "Solved" labels read elements whose names are spelled as shown; the lookup needs
        /// those exact spellings.
        /// </summary>
        public static string Caption_SolvedSuccesfully { get { return GetNodeValue("Caption_SolvedSuccesfully", "Solved successfully"); } }
        public static string Caption_SolvedWhitErrors { get { return GetNodeValue("Caption_SolvedWhitErrors", "Solved with errors"); } }
        public static string Caption_Generated { get { return GetNodeValue("Caption_Generated", "Generated"); } }
        public static string Caption_General { get { return GetNodeValue("Caption_General", "General"); } }
        public static string Caption_StaticDate { get { return GetNodeValue("Caption_StaticDate", "Static date"); } }
        #endregion
        
        #region Dates
        /// <summary>
        /// The day and month counts in these labels are fixed words in the text, not values
        /// computed here. Each range has its own element, such as Caption_Last5Days, rather than
        /// one template with a placeholder.
        /// </summary>
        public static string Caption_Last2Days { get { return GetNodeValue("Caption_Last2Days", "Last 2 Days"); } }
        public static string Caption_Last3Days { get { return GetNodeValue("Caption_Last3Days", "Last 3 Days"); } }
        public static string Caption_Last4Days { get { return GetNodeValue("Caption_Last4Days", "Last 4 Days"); } }
        public static string Caption_Last5Days { get { return GetNodeValue("Caption_Last5Days", "Last 5 Days"); } }
        public static string Caption_Last6Days { get { return GetNodeValue("Caption_Last6Days", "Last 6 Days"); } }
        public static string Caption_Last7Days { get { return GetNodeValue("Caption_Last7Days", "Last 7 Days"); } }
        public static string Caption_LastMonth { get { return GetNodeValue("Caption_LastMonth", "Last month"); } }
        public static string Caption_Last3Months { get { return GetNodeValue("Caption_Last3Months", "Last 3 months"); } }
        public static string Caption_CurrentMonth { get { return GetNodeValue("Caption_CurrentMonth", "Current Month"); } }
        public static string Caption_LastWeek { get { return GetNodeValue("Caption_LastWeek", "Last week"); } }
        public static string Caption_Last2Weeks { get { return GetNodeValue("Caption_Last2Weeks", "Last 2 weeks"); } }
        /// <summary>
        /// Relative day labels; like the ranges above, the word is fixed and no date is calculated
        /// here.
        /// </summary>
        public static string Caption_Today { get { return GetNodeValue("Caption_Today", "Today"); } }
        public static string Caption_Yesterday { get { return GetNodeValue("Caption_Yesterday", "Yesterday"); } }
        #endregion

        #region User Roles
        /// <summary>
        /// Returned text changes with the selected language, so it cannot serve as a stable
        /// identifier for a role. The same property yields different text once another language
        /// file is loaded.
        /// </summary>
        public static string Caption_Administrator { get { return GetNodeValue("Caption_Administrator", "Administrator"); } }
        public static string Caption_Supervisor { get { return GetNodeValue("Caption_Supervisor", "Supervisor"); } }
        public static string Caption_Author { get { return GetNodeValue("Caption_Author", "Author"); } }
        public static string Caption_Reader { get { return GetNodeValue("Caption_Reader", "Reader"); } }
        #endregion

        #region Sympathy
        /// <summary>
        /// Courtesy titles; the four are separate elements, so a language without one of these
        /// forms can store any text it prefers under each key.
        /// </summary>
        public static string Caption_Miss { get { return GetNodeValue("Caption_Miss", "Miss"); } }
        public static string Caption_Mr { get { return GetNodeValue("Caption_Mr", "Mr"); } }
        public static string Caption_Mrs { get { return GetNodeValue("Caption_Mrs", "Mrs"); } }
        public static string Caption_Ms { get { return GetNodeValue("Caption_Ms", "Ms"); } }
        #endregion

        #region Gender
        /// <summary>
        /// Gender labels read independently; a file that has only one of them returns the English
        /// default for the other.
        /// </summary>
        public static string Caption_Male { get { return GetNodeValue("Caption_Male", "Male"); } }
        public static string Caption_Female { get { return GetNodeValue("Caption_Female", "Female"); } }
        #endregion

        #region AlarmTypes
        /// <summary>
        /// Alarm level names are read from the file like any caption. Caption_NotCritic's default
        /// is "Non-critic", which differs from the key's spelling.
        /// </summary>
        public static string Caption_Normal { get { return GetNodeValue("Caption_Normal", "Normal"); } }
        public static string Caption_Important { get { return GetNodeValue("Caption_Important", "Important"); } }
        public static string Caption_Urgent { get { return GetNodeValue("Caption_Urgent", "Urgent"); } }
        public static string Caption_NotCritic { get { return GetNodeValue("Caption_NotCritic", "Non-critic"); } }
        #endregion

        /// <summary>
        /// Single-word or short labels for the workflow editor; each has its own element and no
        /// placeholder.
        /// </summary>
        public static string Caption_EventNotification { get { return GetNodeValue("Caption_EventNotification", "Event notification"); } }
        public static string Caption_LogicOperators { get { return GetNodeValue("Caption_LogicOperators", "Logical operators"); } }
        public static string Caption_Functions { get { return GetNodeValue("Caption_Functions", "Functions"); } }
        public static string Caption_Fields { get { return GetNodeValue("Caption_Fields", "Fields"); } }

        #region Levels
        /// <summary>
        /// Ordinal level labels. The three keys are independent, so a file that omits one returns
        /// its English default beside translated neighbours.
        /// </summary>
        public static string Caption_FirstLevel { get { return GetNodeValue("Caption_FirstLevel", "First level"); } }
        public static string Caption_SecondLevel { get { return GetNodeValue("Caption_SecondLevel", "Second level"); } }
        public static string Caption_ThirdLevel { get { return GetNodeValue("Caption_ThirdLevel", "Third level"); } }
        #endregion

        #region Notification way
        /// <summary>
        /// Labels for notification channels. Caption_LoadProfile sits in this group but is read the
        /// same way as any other caption.
        /// </summary>
        public static string Caption_Mail { get { return GetNodeValue("Caption_Mail", "Mail"); } }
        public static string Caption_Telephone { get { return GetNodeValue("Caption_Telephone", "Telephone"); } }
        public static string Caption_LocalBox { get { return GetNodeValue("Caption_LocalBox", "LocalBox"); } }
        public static string Caption_LoadProfile { get { return GetNodeValue("Caption_LoadProfile", "LoadProfile"); } }
        #endregion
        
        #region Miscellaneous
        /// <summary>
        /// Registers, events and all are separate elements; no list is built from them here.
        /// </summary>
        public static string Caption_Registers { get { return GetNodeValue("Caption_Registers", "Registers"); } }
        public static string Caption_Events { get { return GetNodeValue("Caption_Events", "Events"); } }
        public static string Caption_All { get { return GetNodeValue("Caption_All", "All"); } }
        #endregion

        #region Page Titles
        /// <summary>
        /// Titles and hints come in pairs per page. Each hint is a full sentence under its own
        /// element, so the file must give both, or the page mixes a translated title with an
        /// English hint.
        /// </summary>
        public static string Caption_CreateUserTitle { get { return GetNodeValue("Caption_CreateUserTitle", "Create User"); } }
        public static string Caption_EditUserTitle { get { return GetNodeValue("Caption_EditUserTitle", "Edit an existing application user"); } }

        /// <summary>
        /// The whole sentence is one element value. InnerText joins all text inside the element, so
        /// markup placed inside it in the file comes back flattened into plain text.
        /// </summary>
        public static string Caption_CreateUserHint { get { return GetNodeValue("Caption_CreateUserHint", "This section allows you to Create users in the application. Fill the required fields in the form below to create a new application user."); } }
        public static string Caption_EditUserHint { get { return GetNodeValue("Caption_EditUserHint", "This section allows you to Edit users in the application. Change the fields in the form below to edit the informacion of the current application user."); } }
        #endregion

        /// <summary>
        /// The default includes a fixed year and name. Because the element value replaces the whole
        /// string, a language file can carry a different notice without any code change.
        /// </summary>
        public static string Caption_CopyRight { get { return GetNodeValue("Caption_CopyRight", "© 2011 Meldelia. All rights reserved."); } }
        
        /// <summary>
        /// Visible link text, paired with the Link_Company target further down. Text and target are
        /// separate elements and can be translated independently.
        /// </summary>
        public static string Caption_LinkCompany { get { return GetNodeValue("Caption_LinkCompany", "Meldelia"); } }
        public static string Caption_CompanySupport { get { return GetNodeValue("Caption_CompanySupport", "Meldelia Support"); } }

        public static string Caption_Datasource { get { return GetNodeValue("Caption_Datasource", "Datasource"); } }
        public static string Caption_ServiceName { get { return GetNodeValue("Caption_ServiceName", "Service Name"); } }
        /// <summary>
        /// Holds a {0} slot for the field name: string.Format with "Password" gives "Password is a
        /// Required field". A translation must keep {0}, and adding a higher index would make
        /// string.Format throw FormatException when it gets one argument.
        /// </summary>
        public static string Caption_Required { get { return GetNodeValue("Caption_Required", "{0} is a Required field"); } }
        /// <summary>
        /// Database connection field labels; the values themselves are not handled here.
        /// </summary>
        public static string Caption_InitialCatalog { get { return GetNodeValue("Caption_InitialCatalog", "Initial Catalog"); } }

        /// <summary>
        /// Server and port labels; the defaults run words together. Each is plain text with no
        /// placeholder, so the file may use any spacing.
        /// </summary>
        public static string Caption_IncomingPort { get { return GetNodeValue("Caption_IncomingPort", "IncomingPort"); } }
        public static string Caption_IncomingServer { get { return GetNodeValue("Caption_IncomingServer", "IncomingServer"); } }
        public static string Caption_OutgoingPort { get { return GetNodeValue("Caption_OutgoingPort", "OutgoingPort"); } }
        public static string Caption_OutgoingServer { get { return GetNodeValue("Caption_OutgoingServer", "OutgoingServer"); } }
        public static string Caption_SSL { get { return GetNodeValue("Caption_SSL", "SSL"); } }
        public static string Caption_Port { get { return GetNodeValue("Caption_Port", "Port"); } }
        /// <summary>
        /// Serial line labels sit with the mail server ones. Each is still a separate element with
        /// its own English fallback.
        /// </summary>
        public static string Caption_BaudRate { get { return GetNodeValue("Caption_BaudRate", "BaudRate"); } }
        public static string Caption_Timeout { get { return GetNodeValue("Caption_Timeout", "Timeout"); } }

        /// <summary>
        /// Person and address field labels; each maps one key to one element and can be translated
        /// without touching the others.
        /// </summary>
        public static string Caption_FirstName { get { return GetNodeValue("Caption_FirstName", "First Name"); } }
        public static string Caption_LastName { get { return GetNodeValue("Caption_LastName", "Last Name"); } }
        public static string Caption_Gender { get { return GetNodeValue("Caption_Gender", "Gender"); } }
        public static string Caption_Title { get { return GetNodeValue("Caption_Title", "Title"); } }
        public static string Caption_Address1 { get { return GetNodeValue("Caption_Address1", "Address1"); } }
        public static string Caption_Address2 { get { return GetNodeValue("Caption_Address2", "Address2"); } }
        public static string Caption_ZipCode { get { return GetNodeValue("Caption_ZipCode", "ZipCode"); } }
        public static string Caption_Phone1 { get { return GetNodeValue("Caption_Phone1", "Phone1"); } }
        public static string Caption_Phone2 { get { return GetNodeValue("Caption_Phone2", "Phone2"); } }
        public static string Caption_Mobile { get { return GetNodeValue("Caption_Mobile", "Mobile"); } }
        public static string Caption_City { get { return GetNodeValue("Caption_City", "City"); } }
        /// <summary>
        /// Despite the key, the default text is "Status", the same text Caption_Status returns. A
        /// language file can still give the two elements different text.
        /// </summary>
        public static string Caption_State { get { return GetNodeValue("Caption_State", "Status"); } }
        public static string Caption_Country { get { return GetNodeValue("Caption_Country", "Country"); } }
        /// <summary>
        /// Single label for the role field; the role names themselves come from the User Roles
        /// group above.
        /// </summary>
        public static string Caption_Role { get { return GetNodeValue("Caption_Role", "Role"); } }

        /// <summary>
        /// Shown when a view has nothing to display; it is plain text without a count.
        /// </summary>
        public static string Caption_NoDataToDisplay { get { return GetNodeValue("Caption_NoDataToDisplay", "No data to display"); } }
        public static string Caption_SaveLayout { get { return GetNodeValue("Caption_SaveLayout", "Save Layout"); } }
        public static string Caption_Description { get { return GetNodeValue("Caption_Description", "Description"); } }
        public static string Caption_Level { get { return GetNodeValue("Caption_Level", "Level"); } }
        public static string Caption_Options { get { return GetNodeValue("Caption_Options", "Options"); } }

        /// <summary>
        /// Layout selection and change labels are separate elements from Caption_SelectLayout's
        /// neighbours in other groups.
        /// </summary>
        public static string Caption_SelectLayout { get { return GetNodeValue("Caption_SelectLayout", "Select a dashboard layout"); } }
        public static string Caption_ChangeLayout { get { return GetNodeValue("Caption_ChangeLayout", "Change layout"); } }
        /// <summary>
        /// The "[+]" marker is part of the default text, so a translated entry has to include it to
        /// keep the same look.
        /// </summary>
        public static string Caption_Maximize { get { return GetNodeValue("Caption_Maximize", "[+] Maximize"); } }

        public static string Caption_Client { get { return GetNodeValue("Caption_Client", "Client"); } }
        public static string Caption_Search { get { return GetNodeValue("Caption_Search", "Search"); } }
        public static string Caption_ContactUs { get { return GetNodeValue("Caption_ContactUs", "Contact us"); } }

        /// <summary>
        /// Row count labels hold no placeholder; any count is shown beside them, not inside them.
        /// </summary>
        public static string Caption_SelectedRowsCount { get { return GetNodeValue("Caption_SelectedRowsCount", "Selected rows count"); } }
        public static string Caption_TotalRows { get { return GetNodeValue("Caption_TotalRows", "Total entries"); } }
        /// <summary>
        /// A full instruction sentence stored under one element; it names a button by its text,
        /// which the file must keep consistent with Caption_Add.
        /// </summary>
        public static string Caption_EntityCreationHint { get { return GetNodeValue("Caption_EntityCreationHint", "Click Add button to create a new entity"); } }

        /// <summary>
        /// Labels for import and entity properties; each reads its own element with a one- or
        /// two-word default.
        /// </summary>
        public static string Caption_Provider { get { return GetNodeValue("Caption_Provider", "Provider"); } }
        public static string Caption_Import { get { return GetNodeValue("Caption_Import", "Import"); } }
        public static string Caption_CreateDate { get { return GetNodeValue("Caption_CreateDate", "Creation datetime"); } }
        public static string Caption_IsEnabled { get { return GetNodeValue("Caption_IsEnabled", "Is enabled"); } }
        public static string Caption_Priority { get { return GetNodeValue("Caption_Priority", "Priority"); } }
        public static string Caption_CustomId { get { return GetNodeValue("Caption_CustomId", "Custom ID"); } }
        /// <summary>
        /// Label only; it sends nothing, despite the verb in the text.
        /// </summary>
        public static string Caption_SendWorkOrder { get { return GetNodeValue("Caption_SendWorkOrder", "Send work order"); } }
        /// <summary>
        /// Labels for the two level periods. They share no template, so each language entry is
        /// written out in full.
        /// </summary>
        public static string Caption_FirstLevelPeriod { get { return GetNodeValue("Caption_FirstLevelPeriod", "First level period"); } }
        public static string Caption_SecondLevelPeriod { get { return GetNodeValue("Caption_SecondLevelPeriod", "Second level period"); } }
        /// <summary>
        /// Workflow and alarm type labels; both are also used as stems in later keys, but each key
        /// is looked up as a whole.
        /// </summary>
        public static string Caption_WorkflowType { get { return GetNodeValue("Caption_WorkflowType", "Workflow type"); } }
        public static string Caption_AlarmType { get { return GetNodeValue("Caption_AlarmType", "Alarm type"); } }

        /// <summary>
        /// Create and edit workflow title/hint pairs: four separate elements, each with its own
        /// English fallback.
        /// </summary>
        public static string Caption_CreateWorkflowTitle { get { return GetNodeValue("Caption_CreateWorkflowTitle", "Create a workflow"); } }
        public static string Caption_CreateWorkflowHint { get { return GetNodeValue("Caption_CreateWorkflowHint", "This section allows you to Create Workflow in the application. Fill the required fields in the form below to create a new application Workflow."); } }
        public static string Caption_EditWorkflowTitle { get { return GetNodeValue("Caption_EditWorkflowTitle", "Edit a existing Workflow"); } }
        public static string Caption_EditWorkflowHint { get { return GetNodeValue("Caption_EditWorkflowHint", "This section allows you to Edit Workflow in the application. Change the fields in the form below to edit the informacion of the current application Workflow."); } }

        /// <summary>
        /// Map and chart view labels, plain text.
        /// </summary>
        public static string Caption_Map { get { return GetNodeValue("Caption_Map", "Map"); } }
        public static string Caption_Chart { get { return GetNodeValue("Caption_Chart", "Chart"); } }
        /// <summary>
        /// Supplies only the wording for an email check; no validation happens here. It is read
        /// from the element spelled Caption_InvalidaMail.
        /// </summary>
        public static string Caption_InvalidaMail { get { return GetNodeValue("Caption_InvalidaMail", "Type a valid email address."); } }

        /// <summary>
        /// Header text for a delete window; the confirmation question comes from
        /// Message_DeleteUser.
        /// </summary>
        public static string Caption_HeaderUserDeleteBox { get { return GetNodeValue("Caption_HeaderUserDeleteBox", "Delete user window"); } }
        
        #region Users Options
        /// <summary>
        /// Password change field labels; only text for the labels passes through here, never
        /// password values.
        /// </summary>
        public static string Caption_CurrentPassword { get { return GetNodeValue("Caption_CurrentPassword", "Current password"); } }
        public static string Caption_NewPassword { get { return GetNodeValue("Caption_NewPassword", "New password"); } }
        public static string Caption_ConfirmNewPassword { get { return GetNodeValue("Caption_ConfirmNewPassword", "Confirm new password"); } }
        /// <summary>
        /// Save label; another element, Caption_ApplySave, covers the combined apply-and-save
        /// action.
        /// </summary>
        public static string Caption_Save { get { return GetNodeValue("Caption_Save", "Save"); } }
        #endregion

        /// <summary>
        /// Account and location labels in a device or alarm detail view; plain text.
        /// </summary>
        public static string Caption_AccountNo { get { return GetNodeValue("Caption_AccountNo", "Account No."); } }
        public static string Caption_Location { get { return GetNodeValue("Caption_Location", "Location"); } }
        public static string Caption_Zone { get { return GetNodeValue("Caption_Zone", "Zone"); } }
        /// <summary>
        /// The key is spelled Consuption while the default says consumption; the file must use the
        /// key's spelling.
        /// </summary>
        public static string Caption_TotalConsuption { get { return GetNodeValue("Caption_TotalConsuption", "Total consumption"); } }
        public static string Caption_AlarmID { get { return GetNodeValue("Caption_AlarmID", "Alarm ID"); } }
        public static string Caption_MoreInfo { get { return GetNodeValue("Caption_MoreInfo", "More info"); } }
        /// <summary>
        /// Image and info labels; each reads a separate element.
        /// </summary>
        public static string Caption_DeviceImage { get { return GetNodeValue("Caption_DeviceImage", "Device image"); } }
        public static string Caption_PDFAndMoreInfo { get { return GetNodeValue("Caption_PDFAndMoreInfo", "PDF and more info"); } }
        public static string Caption_AlarmDetails { get { return GetNodeValue("Caption_AlarmDetails", "Alarm details"); } }
        /// <summary>
        /// The default reads "fasorials" while Caption_Phasorials further down uses "Phasorials";
        /// they are different elements.
        /// </summary>
        public static string Caption_ReadingsAndFasorials { get { return GetNodeValue("Caption_ReadingsAndFasorials", "Readings and fasorials"); } }
        public static string Caption_SetImage { get { return GetNodeValue("Caption_SetImage", "Set image"); } }

        /// <summary>
        /// Welcome, account settings and logout labels; each is independent of the user it is shown
        /// to, with no placeholder for a name.
        /// </summary>
        public static string Caption_Welcome { get { return GetNodeValue("Caption_Welcome", "Welcome"); } }
        public static string Caption_AccountSettings { get { return GetNodeValue("Caption_AccountSettings", "Account Settings"); } }
        public static string Caption_Logout { get { return GetNodeValue("Caption_Logout", "Logout"); } }


        /// <summary>
        /// The alarm state, image and type pages each have create and edit title/hint pairs. Twelve
        /// separate elements back them, and any missing one falls back on its own.
        /// </summary>
        public static string Caption_CreateAlarmStateTitle { get { return GetNodeValue("Caption_CreateAlarmStateTitle", "Create a custom alarm state"); } }
        public static string Caption_CreateAlarmStateHint { get { return GetNodeValue("Caption_CreateAlarmStateHint", "This section allows you to create a custom alarm state in the application."); } }

        public static string Caption_EditAlarmStateTitle { get { return GetNodeValue("Caption_EditAlarmStateTitle", "Edit a custom AlarmState"); } }
        public static string Caption_EditAlarmStateHint { get { return GetNodeValue("Caption_EditAlarmStateHint", "This section allows you to edit a custom alarm state in the application."); } }

        public static string Caption_CreateAlarmImageTitle { get { return GetNodeValue("Caption_CreateAlarmImageTitle", "Create a custom Alarm Image relation"); } }
        /// <summary>
        /// The hint mentions priority and state in one sentence, but it is one element and is
        /// returned whole.
        /// </summary>
        public static string Caption_CreateAlarmImageHint { get { return GetNodeValue("Caption_CreateAlarmImageHint", "This section allows you to Associate a custom image to a AlarmPriority and Alarm State."); } }

        public static string Caption_EditAlarmImageTitle { get { return GetNodeValue("Caption_EditAlarmImageTitle", "Edit a custom Alarm Image relation"); } }
        public static string Caption_EditAlarmImageHint { get { return GetNodeValue("Caption_EditAlarmImageHint", "This section allows you to edit the current image association in the application."); } }

        public static string Caption_CreateAlarmTypeTitle { get { return GetNodeValue("Caption_CreateAlarmTypeTitle", "Create a custom alarm type"); } }
        public static string Caption_CreateAlarmTypeHint { get { return GetNodeValue("Caption_CreateAlarmTypeHint", "This section allows you to create a custom alarm type in the application."); } }

        public static string Caption_EditAlarmTypeTitle { get { return GetNodeValue("Caption_EditAlarmTypeTitle", "Edit a custom alarm type"); } }
        public static string Caption_EditAlarmTypeHint { get { return GetNodeValue("Caption_EditAlarmTypeHint", "This section allows you to edit a custom alarm type in the application."); } }

        /// <summary>
        /// Close label, separate from Caption_Exit in the menu group.
        /// </summary>
        public static string Caption_Close { get { return GetNodeValue("Caption_Close", "Close"); } }
        /// <summary>
        /// Header for the contact delete box; Caption_DeleteContact further down reads a different
        /// element with the same default.
        /// </summary>
        public static string Caption_HeaderContactDeleteBox { get { return GetNodeValue("Caption_HeaderContactDeleteBox", "Delete contact"); } }

        /// <summary>
        /// Contact page titles and hints.
        /// </summary>
        public static string Caption_CreateContactTitle { get { return GetNodeValue("Caption_CreateContactTitle", "Create an application contact"); } }
        /// <summary>
        /// This title and the two contact hints below default to the same sentences as the user
        /// page. They return user wording until the file gives the Contact keys their own values.
        /// </summary>
        public static string Caption_EditContactTitle { get { return GetNodeValue("Caption_EditContactTitle", "Edit an existing application user"); } }
        public static string Caption_CreateContactHint { get { return GetNodeValue("Caption_CreateContactHint", "This section allows you to Create users in the application. Fill the required fields in the form below to create a new application user."); } }
        public static string Caption_EditContactHint { get { return GetNodeValue("Caption_EditContactHint", "This section allows you to Edit users in the application. Change the fields in the form below to edit the informacion of the current application user."); } }

        /// <summary>
        /// Contact group titles and hints: four elements with full-sentence defaults for the hints.
        /// </summary>
        public static string Caption_CreateContactGroupTitle { get { return GetNodeValue("Caption_CreateContactGroupTitle", "Create an application contact group"); } }
        public static string Caption_EditContactGroupTitle { get { return GetNodeValue("Caption_EditContactGroupTitle", "Edit an existing application contact group"); } }
        public static string Caption_CreateContactGroupHint { get { return GetNodeValue("Caption_CreateContactGroupHint", "This section allows you to Create contact group in the application. Fill the required fields in the form below to create a new application contact group."); } }
        public static string Caption_EditContactGroupHint { get { return GetNodeValue("Caption_EditContactGroupHint", "This section allows you to Edit contact groups in the application. Change the fields in the form below to edit the informacion of the current application contact group."); } }

        /// <summary>
        /// Plural label for the contact list; the singular form appears only inside other texts.
        /// </summary>
        public static string Caption_Contacts { get { return GetNodeValue("Caption_Contacts", "Contacts"); } }
        /// <summary>
        /// Completes the three language names alongside Caption_English and Caption_Spanish. These
        /// match the three files LoadXmlDocument can open: Language.en, Language.es and
        /// Language.pt.
        /// </summary>
        public static string Caption_Portuguese { get { return GetNodeValue("Caption_Portuguese", "Portuguese"); } }
        /// <summary>
        /// Frequency and period labels; neither holds a value slot.
        /// </summary>
        public static string Caption_Frequency { get { return GetNodeValue("Caption_Frequency", "Frequency"); } }
        public static string Caption_Period { get { return GetNodeValue("Caption_Period", "Period"); } }
        /// <summary>
        /// The key and default use "Workorder"; Caption_Workorders uses the same spelling for the
        /// section label.
        /// </summary>
        public static string Caption_EnableWorkorder { get { return GetNodeValue("Caption_EnableWorkorder", "Enable Workorders"); } }

        /// <summary>
        /// Section labels; each key maps to one element.
        /// </summary>
        public static string Caption_Statistics { get { return GetNodeValue("Caption_Statistics", "Statistics"); } }
        public static string Caption_More { get { return GetNodeValue("Caption_More", "More"); } }
        public static string Caption_Sections { get { return GetNodeValue("Caption_Sections", "Sections"); } }
        public static string Caption_Workorders { get { return GetNodeValue("Caption_Workorders", "Workorders"); } }
        /// <summary>
        /// The key says WorkflowId while the default is just "Workflow", the same text
        /// Caption_Workflow returns.
        /// </summary>
        public static string Caption_WorkflowId { get { return GetNodeValue("Caption_WorkflowId", "Workflow"); } }

        /// <summary>
        /// Identifier labels with "ID" in the default text.
        /// </summary>
        public static string Caption_PriorityId { get { return GetNodeValue("Caption_PriorityId", "Priority ID"); } }
        public static string Caption_AlarmTypeId { get { return GetNodeValue("Caption_AlarmTypeId", "Alarm type ID"); } }
        /// <summary>
        /// The default reads "UserDefinedField" without spaces. Caption_SocketUserDefined and
        /// Caption_DeviceUserDefined below are templates with a {0} slot instead.
        /// </summary>
        public static string Caption_UserDefined { get { return GetNodeValue("Caption_UserDefined", "UserDefinedField"); } }
        /// <summary>
        /// Template for a numbered field: formatting with 3 yields "Socket user defined field 3".
        /// The number is supplied by the caller, and nothing here limits its range.
        /// </summary>
        public static string Caption_SocketUserDefined { get { return GetNodeValue("Caption_SocketUserDefined", "Socket user defined field {0}"); } }
        /// <summary>
        /// Same shape as the socket template: formatting with 12 yields "Device user defined field
        /// 12".
        /// </summary>
        public static string Caption_DeviceUserDefined { get { return GetNodeValue("Caption_DeviceUserDefined", "Device user defined field {0}"); } }

        #region User Defined 1-20
        /// <summary>
        /// Twenty fixed keys with two-digit suffixes 01 to 20. They are separate properties, not
        /// built from a number, so field 7 is read through Caption_UserDefined07, and the file
        /// needs an element for each of the twenty.
        /// </summary>
        public static string Caption_UserDefined01 { get { return GetNodeValue("Caption_UserDefined01", "UserDefined01"); } }
        public static string Caption_UserDefined02 { get { return GetNodeValue("Caption_UserDefined02", "UserDefined02"); } }
        public static string Caption_UserDefined03 { get { return GetNodeValue("Caption_UserDefined03", "UserDefined03"); } }
        public static string Caption_UserDefined04 { get { return GetNodeValue("Caption_UserDefined04", "UserDefined04"); } }
        public static string Caption_UserDefined05 { get { return GetNodeValue("Caption_UserDefined05", "UserDefined05"); } }
        public static string Caption_UserDefined06 { get { return GetNodeValue("Caption_UserDefined06", "UserDefined06"); } }
        public static string Caption_UserDefined07 { get { return GetNodeValue("Caption_UserDefined07", "UserDefined07"); } }
        public static string Caption_UserDefined08 { get { return GetNodeValue("Caption_UserDefined08", "UserDefined08"); } }
        public static string Caption_UserDefined09 { get { return GetNodeValue("Caption_UserDefined09", "UserDefined09"); } }
        public static string Caption_UserDefined10 { get { return GetNodeValue("Caption_UserDefined10", "UserDefined10"); } }
        public static string Caption_UserDefined11 { get { return GetNodeValue("Caption_UserDefined11", "UserDefined11"); } }
        public static string Caption_UserDefined12 { get { return GetNodeValue("Caption_UserDefined12", "UserDefined12"); } }
        public static string Caption_UserDefined13 { get { return GetNodeValue("Caption_UserDefined13", "UserDefined13"); } }
        public static string Caption_UserDefined14 { get { return GetNodeValue("Caption_UserDefined14", "UserDefined14"); } }
        public static string Caption_UserDefined15 { get { return GetNodeValue("Caption_UserDefined15", "UserDefined15"); } }
        public static string Caption_UserDefined16 { get { return GetNodeValue("Caption_UserDefined16", "UserDefined16"); } }
        public static string Caption_UserDefined17 { get { return GetNodeValue("Caption_UserDefined17", "UserDefined17"); } }
        public static string Caption_UserDefined18 { get { return GetNodeValue("Caption_UserDefined18", "UserDefined18"); } }
        public static string Caption_UserDefined19 { get { return GetNodeValue("Caption_UserDefined19", "UserDefined19"); } }
        public static string Caption_UserDefined20 { get { return GetNodeValue("Caption_UserDefined20", "UserDefined20"); } }
        #endregion User Defined 1-20

        /// <summary>
        /// Sign-in and delete-title labels; plain text.
        /// </summary>
        public static string Caption_SignIn { get { return GetNodeValue("Caption_SignIn", "Sign in"); } }
        public static string Caption_DeleteWorkflowTitle { get { return GetNodeValue("Caption_DeleteWorkflowTitle", "Delete Workflow"); } }

        /// <summary>
        /// "Notification sent to" carries no placeholder, so any recipient is shown next to it
        /// rather than inside it.
        /// </summary>
        public static string Caption_NotificationSentTo { get { return GetNodeValue("Caption_NotificationSentTo", "Notification sent to"); } }
        public static string Caption_ConditionValue { get { return GetNodeValue("Caption_ConditionValue", "Condition value"); } }
        public static string Caption_DeleteUserTitle { get { return GetNodeValue("Caption_DeleteUserTitle", "Delete User"); } }
        public static string Caption_CreateLayoutTitle { get { return GetNodeValue("Caption_CreateLayoutTitle", "Create Layout"); } }
        /// <summary>
        /// The hint's default is the same two words as the title. A file can give
        /// Caption_CreateLayoutHint a longer sentence without affecting the title.
        /// </summary>
        public static string Caption_CreateLayoutHint { get { return GetNodeValue("Caption_CreateLayoutHint", "Create Layout"); } }

        #region Links
        /// <summary>
        /// Link targets are read from the language file too, so each language can point to its own
        /// address. Without the element, the built-in absolute address is used.
        /// </summary>
        public static string Link_Company { get { return GetNodeValue("Link_Company", "http://www.meldelia.example"); } }
        public static string Link_CompanySupport { get { return GetNodeValue("Link_CompanySupport", "http://support.meldelia.example"); } }
        /// <summary>
        /// Unlike the two links above, this default is a path relative to the site root, so it
        /// resolves against whatever host serves the page.
        /// </summary>
        public static string Link_Help { get { return GetNodeValue("Link_Help", "/Common/CustomPages/UnderConstruction.aspx"); } }
        #endregion
       
        /// <summary>
        /// Administration section labels; each key maps to its own element.
        /// </summary>
        public static string Caption_Users { get { return GetNodeValue("Caption_Users", "Users"); } }
        public static string Caption_DashboardManager { get { return GetNodeValue("Caption_DashboardManager", "Dashboard manager"); } }
        public static string Caption_Tasks { get { return GetNodeValue("Caption_Tasks", "Tasks"); } }
        public static string Caption_WorkFlows { get { return GetNodeValue("Caption_WorkFlows", "Workflows"); } }
        public static string Caption_ContactGroups { get { return GetNodeValue("Caption_ContactGroups", "Contact groups"); } }
        public static string Caption_AlarmTypes { get { return GetNodeValue("Caption_AlarmTypes", "Alarm types"); } }
        public static string Caption_AlarmStates { get { return GetNodeValue("Caption_AlarmStates", "Alarm states"); } }
        public static string Caption_AlarmPriorities { get { return GetNodeValue("Caption_AlarmPriorities", "Alarm priorities"); } }
        public static string Caption_AlarmImages { get { return GetNodeValue("Caption_AlarmImages", "Alarm images"); } }
        /// <summary>
        /// The key is spelled LocaBoxes; the file element must use that exact spelling to be found.
        /// </summary>
        public static string Caption_LocaBoxes { get { return GetNodeValue("Caption_LocaBoxes", "Local boxes"); } }
        /// <summary>
        /// The default has no space between the two words; the file entry can add one freely.
        /// </summary>
        public static string Caption_WorkflowLogs { get { return GetNodeValue("Caption_WorkflowLogs", "WorkflowLogs"); } }
        public static string Caption_AddComments { get { return GetNodeValue("Caption_AddComments", "Add comments"); } }
        public static string Caption_Layouts { get { return GetNodeValue("Caption_Layouts", "Layouts"); } }

        /// <summary>
        /// Viewer and selector labels; plain text.
        /// </summary>
        public static string Caption_DataViewer { get { return GetNodeValue("Caption_DataViewer", "DataViewer"); } }
        public static string Caption_Phasorials { get { return GetNodeValue("Caption_Phasorials", "Phasorials"); } }
        public static string Caption_ColumnSelector { get { return GetNodeValue("Caption_ColumnSelector", "Column selector"); } }
        public static string Caption_ChangeStatus { get { return GetNodeValue("Caption_ChangeStatus", "Change status"); } }

        /// <summary>
        /// Plural comments label, separate from Caption_AddComments.
        /// </summary>
        public static string Caption_Comments { get { return GetNodeValue("Caption_Comments", "Comments"); } }

        /// <summary>
        /// Dashboard and delete labels.
        /// </summary>
        public static string Caption_Dashboard { get { return GetNodeValue("Caption_Dashboard", "Dashboard"); } }
        public static string Caption_DeleteContact { get { return GetNodeValue("Caption_DeleteContact", "Delete contact"); } }
        /// <summary>
        /// Uses the Caption_ prefix although it is an error sentence. The prefix is only part of
        /// the element name and changes nothing in how it is read.
        /// </summary>
        public static string Caption_ErrorLoadingContactGroups { get { return GetNodeValue("Caption_ErrorLoadingContactGroups", "Error loading contact groups"); } }

        /// <summary>
        /// Back and delete labels for the contact group pages.
        /// </summary>
        public static string Caption_BackToContactGroups { get { return GetNodeValue("Caption_BackToContactGroups", "Back to contact groups"); } }
        public static string Caption_DeleteContactGroup { get { return GetNodeValue("Caption_DeleteContactGroup", "Delete contact group"); } }

        /// <summary>
        /// Account page links; both are plain text.
        /// </summary>
        public static string Caption_ChangeYourPassword { get { return GetNodeValue("Caption_ChangeYourPassword", "Change your password"); } }
        public static string Caption_UpdatePersonalInformation { get { return GetNodeValue("Caption_UpdatePersonalInformation", "Update personal information"); } }
        public static string Caption_BackToDashboards { get { return GetNodeValue("Caption_BackToDashboards", "Back to Dashboards"); } }
        public static string Caption_DeleteLayout { get { return GetNodeValue("Caption_DeleteLayout", "Delete Layout"); } }
        /// <summary>
        /// Ends without a name; any section owner is shown next to it, since there is no
        /// placeholder.
        /// </summary>
        public static string Caption_SectionsOf { get { return GetNodeValue("Caption_SectionsOf", "Sections of"); } }

        /// <summary>
        /// Title and hint default to the same text, as with the create layout pair above.
        /// </summary>
        public static string Caption_EditLayoutTitle { get { return GetNodeValue("Caption_EditLayoutTitle", "Edit Layout"); } }
        public static string Caption_EditLayoutHint { get { return GetNodeValue("Caption_EditLayoutHint", "Edit Layout"); } }

        /// <summary>
        /// Workflow editor field labels; each is a single element.
        /// </summary>
        public static string Caption_FullName { get { return GetNodeValue("Caption_FullName", "Full name"); } }
        public static string Caption_TestFormula { get { return GetNodeValue("Caption_TestFormula", "Test formula"); } }
        public static string Caption_TimeWindow { get { return GetNodeValue("Caption_TimeWindow", "Time window"); } }
        public static string Caption_Condition { get { return GetNodeValue("Caption_Condition", "Condition"); } }
        public static string Caption_Notification { get { return GetNodeValue("Caption_Notification", "Notification"); } }
        public static string Caption_Content { get { return GetNodeValue("Caption_Content", "Content"); } }
        public static string Caption_Notifications { get { return GetNodeValue("Caption_Notifications", "Notifications"); } }
        public static string Caption_Entities { get { return GetNodeValue("Caption_Entities", "Entities"); } }
        public static string Caption_Conditions { get { return GetNodeValue("Caption_Conditions", "Conditions"); } }
        public static string Caption_WorkflowUDF { get { return GetNodeValue("Caption_WorkflowUDF", "Workflow User Defined"); } }
        /// <summary>
        /// The key says ClientId while the default says "Customer ID". The lookup is by key, and
        /// the file's wording is what is returned.
        /// </summary>
        public static string Caption_ClientId { get { return GetNodeValue("Caption_ClientId", "Customer ID"); } }
        public static string Caption_SocketId { get { return GetNodeValue("Caption_SocketId", "Socket ID"); } }

        /// <summary>
        /// Add, edit and remove labels for conditions, sockets, notifications and tasks; eight
        /// separate elements.
        /// </summary>
        public static string Caption_NewCondition { get { return GetNodeValue("Caption_NewCondition", "New condition"); } }
        public static string Caption_EditCondition { get { return GetNodeValue("Caption_EditCondition", "Edit condition"); } }
        public static string Caption_AddSocket { get { return GetNodeValue("Caption_AddSocket", "Add socket"); } }
        public static string Caption_RemoveSockets { get { return GetNodeValue("Caption_RemoveSockets", "Remove sockets"); } }
        public static string Caption_NewNotification { get { return GetNodeValue("Caption_NewNotification", "New notification"); } }
        public static string Caption_RemoveNotification { get { return GetNodeValue("Caption_RemoveNotification", "Remove notification"); } }
        public static string Caption_AddTask { get { return GetNodeValue("Caption_AddTask", "Add task"); } }
        public static string Caption_RemoveTask { get { return GetNodeValue("Caption_RemoveTask", "Remove task"); } }

        /// <summary>
        /// Short labels reused across screens; a change in the file affects every place that reads
        /// the same property.
        /// </summary>
        public static string Caption_Test { get { return GetNodeValue("Caption_Test", "Test"); } }
        public static string Caption_Section { get { return GetNodeValue("Caption_Section", "Section"); } }
        public static string Caption_Public { get { return GetNodeValue("Caption_Public", "Public"); } }

        /// <summary>
        /// Filter manager section label, paired with Message_FilterManagerDetails for its tooltip.
        /// </summary>
        public static string Caption_FilterManager { get { return GetNodeValue("Caption_FilterManager", "Filter manager"); } }

        public static string Caption_EditNotification { get { return GetNodeValue("Caption_EditNotification", "Edit notification"); } }
        /// <summary>
        /// Plural label for user defined fields; the numbered keys above are separate.
        /// </summary>
        public static string Caption_UserDefinedFields { get { return GetNodeValue("Caption_UserDefinedFields", "User Defined Fields"); } }

        /// <summary>
        /// Filter and password labels.
        /// </summary>
        public static string Caption_Filters { get { return GetNodeValue("Caption_Filters", "Filters"); } }
        public static string Caption_RestorePassword { get { return GetNodeValue("Caption_RestorePassword", "Restore password"); } }
        public static string Caption_OptionalKe { get { return GetNodeValue("Caption_OptionalKe", "Ke"); } }
        public static string Caption_Browser { get { return GetNodeValue("Caption_Browser", "Browser"); } }
        /// <summary>
        /// Session start and end labels for a log view; no timestamps are formatted into them.
        /// </summary>
        public static string Caption_SessionStartDate { get { return GetNodeValue("Caption_SessionStartDate", "Session start date"); } }
        public static string Caption_SessionEndDate { get { return GetNodeValue("Caption_SessionEndDate", "Session end date"); } }
        public static string Caption_IpAddress { get { return GetNodeValue("Caption_IpAddress", "Ip Address"); } }
        public static string Caption_AboutPrimeWeb { get { return GetNodeValue("Caption_AboutPrimeWeb", "About PrimeWeb"); } }

        /// <summary>
        /// Back and entity labels.
        /// </summary>
        public static string Caption_Back { get { return GetNodeValue("Caption_Back", "Back"); } }
        /// <summary>
        /// The element name contains DB_ENTITY with underscores and capitals. The lookup is exact,
        /// so the file entry must match character for character.
        /// </summary>
        public static string Caption_DB_ENTITY { get { return GetNodeValue("Caption_DB_ENTITY", "Entity"); } }
        public static string Caption_Group { get { return GetNodeValue("Caption_Group", "Group"); } }
        public static string Caption_UniqueId { get { return GetNodeValue("Caption_UniqueId", "Unique ID"); } }
        /// <summary>
        /// Labels for alarm details; plain text.
        /// </summary>
        public static string Caption_NotificationLevel { get { return GetNodeValue("Caption_NotificationLevel", "Notification Level"); } }
        
        public static string Caption_CurrentStatus { get { return GetNodeValue("Caption_CurrentStatus", "Current status"); } }
        public static string Caption_Workflow { get { return GetNodeValue("Caption_Workflow", "Workflow"); } }
        /// <summary>
        /// The key says ApplyLayout while the default says "Apply design"; only the key ties it to
        /// the file.
        /// </summary>
        public static string Caption_ApplyLayout { get { return GetNodeValue("Caption_ApplyLayout", "Apply design"); } }
        /// <summary>
        /// Execution date label; the date is not formatted in here.
        /// </summary>
        public static string Caption_ExecutionDate { get { return GetNodeValue("Caption_ExecutionDate", "Execution Date"); } }

        /// <summary>
        /// Device and report list labels; singular and plural variants are separate elements.
        /// </summary>
        public static string Caption_Devices { get { return GetNodeValue("Caption_Devices", "Devices"); } }
        public static string Caption_Reports { get { return GetNodeValue("Caption_Reports", "Reports"); } }
        public static string Caption_AddReport { get { return GetNodeValue("Caption_AddReport", "Add report"); } }
        public static string Caption_AddDevice { get { return GetNodeValue("Caption_AddDevice", "Add device"); } }
        public static string Caption_RemoveDevices { get { return GetNodeValue("Caption_RemoveDevices", "Remove devices"); } }
        public static string Caption_RemoveDevice { get { return GetNodeValue("Caption_RemoveDevice", "Remove device"); } }
        public static string Caption_RemoveReports { get { return GetNodeValue("Caption_RemoveReports", "Remove reports"); } }
        public static string Caption_RemoveReport { get { return GetNodeValue("Caption_RemoveReport", "Remove report"); } }

        /// <summary>
        /// Dynamic and static report labels, matching the section messages further down.
        /// </summary>
        public static string Caption_DynamicReports { get { return GetNodeValue("Caption_DynamicReports", "Dynamic Reports"); } }
        public static string Caption_StaticReports { get { return GetNodeValue("Caption_StaticReports", "Static Reports"); } }
        
        /// <summary>
        /// Filter editor labels; apply and apply-and-save are independent elements.
        /// </summary>
        public static string Caption_NewFilter { get { return GetNodeValue("Caption_NewFilter", "New filter"); } }
        public static string Caption_ApplySave { get { return GetNodeValue("Caption_ApplySave", "Apply and Save"); } }
        public static string Caption_Apply { get { return GetNodeValue("Caption_Apply", "Apply"); } }
        public static string Caption_ApplicationCode { get { return GetNodeValue("Caption_ApplicationCode", "Application code"); } }
        /// <summary>
        /// Empty-state text for image lists, the counterpart of Caption_NoDataToDisplay.
        /// </summary>
        public static string Caption_NoImagesToDisplay { get { return GetNodeValue("Caption_NoImagesToDisplay", "No images to display"); } }

        /// <summary>
        /// Device column labels.
        /// </summary>
        public static string Caption_DeviceType { get { return GetNodeValue("Caption_DeviceType", "Device type"); } }
        public static string Caption_SerialNo { get { return GetNodeValue("Caption_SerialNo", "Serial No."); } }
        public static string Caption_LastRead { get { return GetNodeValue("Caption_LastRead", "Last read"); } }

        /// <summary>
        /// A full phrase describing a choice, still stored and returned as one element.
        /// </summary>
        public static string Caption_ApplyFilterForDataType { get { return GetNodeValue("Caption_ApplyFilterForDataType", "Data type to apply filter"); } }

        /// <summary>
        /// These two default to "To" and "From", the same words Caption_To and Caption_From return.
        /// They read separate elements, though, and can differ per language.
        /// </summary>
        public static string Caption_FinalDate { get { return GetNodeValue("Caption_FinalDate", "To"); } }
        public static string Caption_InitialDate { get { return GetNodeValue("Caption_InitialDate", "From"); } }

        /// <summary>
        /// Filter option labels; plain text.
        /// </summary>
        public static string Caption_FilterBy { get { return GetNodeValue("Caption_FilterBy", "Filter by"); } }
        public static string Caption_DynamicDate { get { return GetNodeValue("Caption_DynamicDate", "Dynamic date"); } }
        public static string Caption_IsVirtualDevice { get { return GetNodeValue("Caption_IsVirtualDevice", "Is virtual device"); } }
        public static string Caption_Usage { get { return GetNodeValue("Caption_Usage", "Usage"); } }
        public static string Caption_Demand { get { return GetNodeValue("Caption_Demand", "Demand"); } }
        /// <summary>
        /// Refresh labels; any interval value is shown separately.
        /// </summary>
        public static string Caption_TimeRefresh { get { return GetNodeValue("Caption_TimeRefresh", "Time refresh"); } }
        public static string Caption_RefreshEvery { get { return GetNodeValue("Caption_RefreshEvery", "Refresh every"); } }

        /// <summary>
        /// The three filter steps are numbered only in the key; the number is not in the default
        /// text, so step order comes from whoever shows them.
        /// </summary>
        public static string Caption_FilterStep1 { get { return GetNodeValue("Caption_FilterStep1", "Select devices to add to current filter."); } }
        public static string Caption_FilterStep2 { get { return GetNodeValue("Caption_FilterStep2", "Select channels to add to current filter."); } }
        public static string Caption_FilterStep3 { get { return GetNodeValue("Caption_FilterStep3", "Set filter Date range and more settings"); } }
      
        /// <summary>
        /// Filter summary labels; plain text.
        /// </summary>
        public static string Caption_DataType { get { return GetNodeValue("Caption_DataType", "Data type"); } }
        public static string Caption_DateRange { get { return GetNodeValue("Caption_DateRange", "Date range"); } }
        public static string Caption_CreateFilter { get { return GetNodeValue("Caption_CreateFilter", "Create filter"); } }
        /// <summary>
        /// A full sentence directing the user; no contact detail is inserted.
        /// </summary>
        public static string Caption_ContactAdministrator { get { return GetNodeValue("Caption_ContactAdministrator", "Contact your administrator."); } }
        public static string Caption_FilterSummary { get { return GetNodeValue("Caption_FilterSummary", "Show summary"); } }
        /// <summary>
        /// Download and data labels.
        /// </summary>
        public static string Caption_Download { get { return GetNodeValue("Caption_Download", "Download"); } }
        public static string Caption_Data { get { return GetNodeValue("Caption_Data", "Data"); } }
        /// <summary>
        /// Calendar unit labels; singular forms.
        /// </summary>
        public static string Caption_Year { get { return GetNodeValue("Caption_Year", "Year"); } }
        public static string Caption_Month { get { return GetNodeValue("Caption_Month", "Month"); } }
        public static string Caption_Action { get { return GetNodeValue("Caption_Action", "Action"); } }

        /// <summary>
        /// Subject lines. The defaults embed a product name, and a language file replaces the full
        /// string, including that name.
        /// </summary>
        public static string Caption_RestorePasswordSubject { get { return GetNodeValue("Caption_RestorePasswordSubject", "PrimeWeb Password recovery"); } }
        public static string Caption_DisabledAccountSubject { get { return GetNodeValue("Caption_DisabledAccountSubject", "PrimeWeb account disabled"); } }
        /// <summary>
        /// Export labels.
        /// </summary>
        public static string Caption_ExportTo { get { return GetNodeValue("Caption_ExportTo", "Export to"); } }
        public static string Caption_Export { get { return GetNodeValue("Caption_Export", "Export"); } }
        public static string Caption_Value { get { return GetNodeValue("Caption_Value", "Value"); } }
        
        #region Settings
        /// <summary>
        /// Settings group. The autosweep day labels carry no number, so any day count shown with
        /// them is added separately.
        /// </summary>
        public static string Caption_GlobalSettings { get { return GetNodeValue("Caption_GlobalSettings", "Global settings"); } }
        public static string Caption_GPRS { get { return GetNodeValue("Caption_GPRS", "GPRS"); } }
        public static string Caption_ImportAutosweep { get { return GetNodeValue("Caption_ImportAutosweep", "Enable import log autosweep"); } }
        public static string Caption_ImportAutosweepDays { get { return GetNodeValue("Caption_ImportAutosweepDays", "Import log autosweep days"); } }
        public static string Caption_ExportAutosweep { get { return GetNodeValue("Caption_ExportAutosweep", "Enable export log autosweep"); } }
        public static string Caption_ExportAutosweepDays { get { return GetNodeValue("Caption_ExportAutosweepDays", "Export log autosweep days"); } }
        #endregion Settings

        /// <summary>
        /// A label for a count of files; the count is not part of this string.
        /// </summary>
        public static string Caption_TotalFilesInMemory { get { return GetNodeValue("Caption_TotalFilesInMemory", "Total files in memory"); } }
        
        /// <summary>
        /// A one-word connector label.
        /// </summary>
        public static string Caption_By { get { return GetNodeValue("Caption_By", "By"); } }

        /// <summary>
        /// Export folder labels.
        /// </summary>
        public static string Caption_ExportFolder { get { return GetNodeValue("Caption_ExportFolder", "Export Folder"); } }
        public static string Caption_ExportDataIn { get { return GetNodeValue("Caption_ExportDataIn", "Export data in"); } }
        
        /// <summary>
        /// The phasor labels from here on keep their defaults as single run-together words such as
        /// "AngleVoltageA". Phases A, B and C each have their own elements for voltage and current,
        /// angle and magnitude: twelve in all.
        /// </summary>
        public static string Caption_Variable { get { return GetNodeValue("Caption_Variable", "Variable"); } }
        public static string Caption_AngleVoltageA { get { return GetNodeValue("Caption_AngleVoltageA", "AngleVoltageA"); }}
        public static string Caption_AngleVoltageB { get { return GetNodeValue("Caption_AngleVoltageB", "AngleVoltageB"); }}
        public static string Caption_AngleVoltageC { get { return GetNodeValue("Caption_AngleVoltageC", "AngleVoltageC"); }}
        public static string Caption_AngleCurrentA { get { return GetNodeValue("Caption_AngleCurrentA", "AngleCurrentA"); }}
        public static string Caption_AngleCurrentB { get { return GetNodeValue("Caption_AngleCurrentB", "AngleCurrentB"); }}
        public static string Caption_AngleCurrentC { get { return GetNodeValue("Caption_AngleCurrentC", "AngleCurrentC"); }}
        public static string Caption_VoltageA { get { return GetNodeValue("Caption_VoltageA", "VoltageA"); }}
        public static string Caption_VoltageB { get { return GetNodeValue("Caption_VoltageB", "VoltageB"); }}
        public static string Caption_VoltageC { get { return GetNodeValue("Caption_VoltageC", "VoltageC"); }}
        public static string Caption_CurrentA { get { return GetNodeValue("Caption_CurrentA", "CurrentA"); }}
        public static string Caption_CurrentB { get { return GetNodeValue("Caption_CurrentB", "CurrentB"); }}
        public static string Caption_CurrentC { get { return GetNodeValue("Caption_CurrentC", "CurrentC"); }}

        /// <summary>
        /// Account management labels.
        /// </summary>
        public static string Caption_Account { get { return GetNodeValue("Caption_Account", "Account"); } }
        public static string Caption_AddGroup { get { return GetNodeValue("Caption_AddGroup", "Add group"); } }
        /// <summary>
        /// The key is spelled DatabaseDconfiguration; Message_DatabaseDconfiguration further down
        /// uses the same spelling for its own element.
        /// </summary>
        public static string Caption_DatabaseDconfiguration { get { return GetNodeValue("Caption_DatabaseDconfiguration", "Database configuration"); } }
        public static string Caption_ChangePassword { get { return GetNodeValue("Caption_ChangePassword", "Change password"); } }
        /// <summary>
        /// Alarm image and priority labels; create and edit are separate elements.
        /// </summary>
        public static string Caption_CreateAlarmImage { get { return GetNodeValue("Caption_CreateAlarmImage", "Create a custom Alarm Image"); } }
        public static string Caption_CreateAlarmPriority { get { return GetNodeValue("Caption_CreateAlarmPriority", "Create a custom Alarm Priority"); } }
        public static string Caption_EditAlarmPriority { get { return GetNodeValue("Caption_EditAlarmPriority", "Edit a custom Alarm Priority"); } }
        /// <summary>
        /// Edit filter and import labels.
        /// </summary>
        public static string Caption_EditFilter { get { return GetNodeValue("Caption_EditFilter", "Edit filter"); } }
        public static string Caption_ImportFile { get { return GetNodeValue("Caption_ImportFile", "Import file"); } }
        public static string Caption_Login { get { return GetNodeValue("Caption_Login", "Login"); } }
        /// <summary>
        /// Settings page labels.
        /// </summary>
        public static string Caption_GPRSSettings { get { return GetNodeValue("Caption_GPRSSettings", "GPRS Settings"); } }
        public static string Caption_MailSettings { get { return GetNodeValue("Caption_MailSettings", "Mail server settings"); } }
        public static string Caption_PhasorialSettings { get { return GetNodeValue("Caption_PhasorialSettings", "Phasorial settings"); } }

        /// <summary>
        /// Edit task and dates labels.
        /// </summary>
        public static string Caption_EditTask { get { return GetNodeValue("Caption_EditTask", "Edit task"); } }
        public static string Caption_Dates { get { return GetNodeValue("Caption_Dates", "Dates"); } }
        /// <summary>
        /// The key says Items while the default says "Rows".
        /// </summary>
        public static string Caption_Items { get { return GetNodeValue("Caption_Items", "Rows"); } }
        /// <summary>
        /// Outcome labels; both are plain words and carry no counts.
        /// </summary>
        public static string Caption_Failed { get { return GetNodeValue("Caption_Failed", "Failed"); } }
        public static string Caption_Success { get { return GetNodeValue("Caption_Success", "Success"); } }

        /// <summary>
        /// Export log, import folder and autosweep labels.
        /// </summary>
        public static string Caption_ExportLog { get { return GetNodeValue("Caption_ExportLog", "Export Log"); } }
        public static string Caption_ImportFolders { get { return GetNodeValue("Caption_ImportFolders", "Import Folders"); } }
        public static string Caption_LogAutosweep { get { return GetNodeValue("Caption_LogAutosweep", "Log Autosweep"); } }
        
        /// <summary>
        /// Performance settings labels; they describe options but do not read or change them.
        /// </summary>
        public static string Caption_Performance { get { return GetNodeValue("Caption_Performance", "Performance"); } }
        public static string Caption_UseBulkInsert { get { return GetNodeValue("Caption_UseBulkInsert", "Use bulk inserts"); } }
        public static string Caption_Enablesocketvalidation { get { return GetNodeValue("Caption_Enablesocketvalidation", "Enable socket validation"); } }
        public static string Caption_CreateTask { get { return GetNodeValue("Caption_CreateTask", "Create task"); } }

        /// <summary>
        /// Detail page labels.
        /// </summary>
        public static string Caption_UserDetails { get { return GetNodeValue("Caption_UserDetails", "User details"); } }
        public static string Caption_DeviceDetails { get { return GetNodeValue("Caption_DeviceDetails", "Device details"); } }
        public static string Caption_ImportDevices { get { return GetNodeValue("Caption_ImportDevices", "Import devices"); } }
        public static string Caption_ImportReports { get { return GetNodeValue("Caption_ImportReports", "Import reports"); } }
        public static string Caption_ReportDetails { get { return GetNodeValue("Caption_ReportDetails", "Report details"); } }
        public static string Caption_Log { get { return GetNodeValue("Caption_Log", "Log"); } }
        /// <summary>
        /// Datetime and communication address labels; no values are formatted in.
        /// </summary>
        public static string Caption_DateTime { get { return GetNodeValue("Caption_DateTime", "Datetime"); } }
        public static string Caption_CommAddress { get { return GetNodeValue("Caption_CommAddress", "CommAddress"); } }
        /// <summary>
        /// A label for a mail field; no address is stored here.
        /// </summary>
        public static string Caption_AdministratorMail { get { return GetNodeValue("Caption_AdministratorMail", "Administrator mail"); } }

        /// <summary>
        /// Refresh labels.
        /// </summary>
        public static string Caption_RestoreDefaultFilter { get { return GetNodeValue("Caption_RestoreDefaultFilter", "Restore default filter"); } }
        public static string Caption_LastRefresh { get { return GetNodeValue("Caption_LastRefresh", "Last refresh"); } }
        public static string Caption_NextRefresh { get { return GetNodeValue("Caption_NextRefresh", "Next refresh"); } }
        
        /// <summary>
        /// The key says TimeToRefresh while the default reads "Elapsed time", spelled differently
        /// from the "Ellapsed" in Caption_EllapsedTime.
        /// </summary>
        public static string Caption_TimeToRefresh { get { return GetNodeValue("Caption_TimeToRefresh", "Elapsed time"); } }
        /// <summary>
        /// The singular key returns the plural "New alarms" by default; Message_NewAlarms is a
        /// separate, longer sentence.
        /// </summary>
        public static string Caption_NewAlarm { get { return GetNodeValue("Caption_NewAlarm", "New alarms"); } }

        /// <summary>
        /// The default "ScheduleOn" is one run-together word.
        /// </summary>
        public static string Caption_ScheduleOn { get { return GetNodeValue("Caption_ScheduleOn", "ScheduleOn"); } }
        public static string Caption_OnDemand { get { return GetNodeValue("Caption_OnDemand", "On Demand"); } }
        public static string Caption_ExportFrequency { get { return GetNodeValue("Caption_ExportFrequency", "Export Frequency"); } }
        /// <summary>
        /// Returns the same default as Caption_Format, but from its own element.
        /// </summary>
        public static string Caption_ExportFormat { get { return GetNodeValue("Caption_ExportFormat", "Export Format"); } }
        public static string Caption_AllDevices { get { return GetNodeValue("Caption_AllDevices", "All Devices"); } }
        public static string Caption_ExportDates { get { return GetNodeValue("Caption_ExportDates", "Export Dates"); } }
        /// <summary>
        /// Export option labels.
        /// </summary>
        public static string Caption_FromLastExportDate { get { return GetNodeValue("Caption_FromLastExportDate", "Export from last export date"); } }
        public static string Caption_Stop { get { return GetNodeValue("Caption_Stop", "Stop"); } }
        /// <summary>
        /// The key is IsActive while the default is "Active".
        /// </summary>
        public static string Caption_IsActive { get { return GetNodeValue("Caption_IsActive", "Active"); } }
        /// <summary>
        /// Generic column labels.
        /// </summary>
        public static string Caption_Name { get { return GetNodeValue("Caption_Name", "Name"); } }
        public static string Caption_Line { get { return GetNodeValue("Caption_Line", "Line"); } }
        public static string Caption_Area { get { return GetNodeValue("Caption_Area", "Area"); } }
        /// <summary>
        /// Chart type label.
        /// </summary>
        public static string Caption_ChartType { get { return GetNodeValue("Caption_ChartType", "Chart type"); } }

        /// <summary>
        /// The key is DataGrouping while the default is "Grouping by".
        /// </summary>
        public static string Caption_DataGrouping { get { return GetNodeValue("Caption_DataGrouping", "Grouping by"); } }
        public static string Caption_Week { get { return GetNodeValue("Caption_Week", "Week"); } }
        /// <summary>
        /// Show and hide options pair; two elements.
        /// </summary>
        public static string Caption_ShowOptions { get { return GetNodeValue("Caption_ShowOptions", "Show options"); } }
        public static string Caption_HideOptions { get { return GetNodeValue("Caption_HideOptions", "Hide options"); } }

        /// <summary>
        /// Overwrite and upload labels.
        /// </summary>
        public static string Caption_OverwriteDates { get { return GetNodeValue("Caption_OverwriteDates", "Overwrite dates"); } }
        public static string Caption_Upload { get { return GetNodeValue("Caption_Upload", "Upload"); } }

        /// <summary>
        /// Settings label; it returns the same default as Caption_Configuration.
        /// </summary>
        public static string Caption_Settings { get { return GetNodeValue("Caption_Settings", "Settings"); } }
        /// <summary>
        /// Row count and filter labels.
        /// </summary>
        public static string Caption_RowCount { get { return GetNodeValue("Caption_RowCount", "Row count"); } }
        public static string Caption_Filter { get { return GetNodeValue("Caption_Filter", "Filter"); } }
        /// <summary>
        /// Three numbered address labels; the numbers are part of each key and each default.
        /// </summary>
        public static string Caption_LocationAddress1 { get { return GetNodeValue("Caption_LocationAddress1", "Location Address 1"); } }
        public static string Caption_LocationAddress2 { get { return GetNodeValue("Caption_LocationAddress2", "Location Address 2"); } }
        public static string Caption_LocationAddress3 { get { return GetNodeValue("Caption_LocationAddress3", "Location Address 3"); } }
        public static string Caption_CurrentFilter { get { return GetNodeValue("Caption_CurrentFilter", "Current filter"); } }
        /// <summary>
        /// "Loading..." keeps its ellipsis only if the translation does.
        /// </summary>
        public static string Caption_Loading { get { return GetNodeValue("Caption_Loading", "Loading..."); } }

        /// <summary>
        /// Selection and visibility labels.
        /// </summary>
        public static string Caption_SelectAll { get { return GetNodeValue("Caption_SelectAll", "Select all"); } }
        public static string Caption_UnselectAll { get { return GetNodeValue("Caption_UnselectAll", "Unselect all"); } }
        public static string Caption_Show { get { return GetNodeValue("Caption_Show", "Show"); } }
        public static string Caption_Hide { get { return GetNodeValue("Caption_Hide", "Hide"); } }
        /// <summary>
        /// Grid option labels; plain text.
        /// </summary>
        public static string Caption_OrderBy { get { return GetNodeValue("Caption_OrderBy", "Order by"); } }
        public static string Caption_ClearSelection { get { return GetNodeValue("Caption_ClearSelection", "Clear selection"); } }
        public static string Caption_FilterType { get { return GetNodeValue("Caption_FilterType", "Filter type"); } }
        public static string Caption_ReadingType { get { return GetNodeValue("Caption_ReadingType", "Reading type"); } }
        /// <summary>
        /// Summary label.
        /// </summary>
        public static string Caption_Summary { get { return GetNodeValue("Caption_Summary", "Summary"); } }

        /// <summary>
        /// Filter info and channel labels.
        /// </summary>
        public static string Caption_ShowFilterInfo { get { return GetNodeValue("Caption_ShowFilterInfo", "Show filter info"); } }
        public static string Caption_Channels { get { return GetNodeValue("Caption_Channels", "Channels"); } }
        /// <summary>
        /// The drilldown chart title is fixed text; no chart data goes into it.
        /// </summary>
        public static string Caption_AlarmTypeVsAlarmDrilldown { get { return GetNodeValue("Caption_AlarmTypeVsAlarmDrilldown", "Alarms vs. Alarm Type (Drilldown)"); } }
        /// <summary>
        /// Sent datetime and sent-to labels.
        /// </summary>
        public static string Caption_SentDatetime { get { return GetNodeValue("Caption_SentDatetime", "Sent datetime"); } }
        public static string Caption_SentTo { get { return GetNodeValue("Caption_SentTo", "Sent to"); } }

        /// <summary>
        /// Export schedule and alarm sending labels.
        /// </summary>
        public static string Caption_ExportSchedule { get { return GetNodeValue("Caption_ExportSchedule", "Export Schedule"); } }
        public static string Caption_EnableSendingOfAlarm { get { return GetNodeValue("Caption_EnableSendingOfAlarm", "Enable sending of alarms"); } }
        /// <summary>
        /// Abbreviated defaults with periods; the abbreviation style is part of the text.
        /// </summary>
        public static string Caption_MaxValue { get { return GetNodeValue("Caption_MaxValue", "Max. Value"); } }
        public static string Caption_MinValue { get { return GetNodeValue("Caption_MinValue", "Min. Value"); } }
        public static string Caption_AvgValue { get { return GetNodeValue("Caption_AvgValue", "Avg. Value"); } }
        /// <summary>
        /// The default names a product and is replaced whole by the file entry.
        /// </summary>
        public static string Caption_AboutPrimeGuard { get { return GetNodeValue("Caption_AboutPrimeGuard", "About PrimeGuard"); } }
        
        /// <summary>
        /// Alarm and notification labels.
        /// </summary>
        public static string Caption_NotificationType { get { return GetNodeValue("Caption_NotificationType", "Notification type"); } }
        public static string Caption_Reference { get { return GetNodeValue("Caption_Reference", "Reference"); } }
        public static string Caption_AlarmState { get { return GetNodeValue("Caption_AlarmState", "Alarm state"); } }
        public static string Caption_AlarmPriority { get { return GetNodeValue("Caption_AlarmPriority", "Alarm priority"); } }

        /// <summary>
        /// A hint sentence for a filter field; plain text.
        /// </summary>
        public static string Caption_TypeVariableName { get { return GetNodeValue("Caption_TypeVariableName", "Type a variable name to star the filter"); } }
        /// <summary>
        /// Formula editor labels.
        /// </summary>
        public static string Caption_InsertField { get { return GetNodeValue("Caption_InsertField", "Insert field"); } }
        public static string Caption_ClearFormula { get { return GetNodeValue("Caption_ClearFormula", "Clear formula"); } }

        /// <summary>
        /// Backup, login attempts and storage labels.
        /// </summary>
        public static string Caption_Backup { get { return GetNodeValue("Caption_Backup", "Backup"); } }
        public static string Caption_LoginAttempts { get { return GetNodeValue("Caption_LoginAttempts", "Login attempts"); } }
        public static string Caption_StoreFiles { get { return GetNodeValue("Caption_StoreFiles", "Store successful files"); } }
        /// <summary>
        /// A standalone word; no date or schedule logic is attached.
        /// </summary>
        public static string Caption_Never { get { return GetNodeValue("Caption_Never", "Never"); } }

        /// <summary>
        /// Like the link captions, the default embeds a name that a language file can replace.
        /// </summary>
        public static string Caption_Sales { get { return GetNodeValue("Caption_Sales", "Meldelia Sales"); } }
        
        /// <summary>
        /// Version and database labels; no version value is inserted.
        /// </summary>
        public static string Caption_Version { get { return GetNodeValue("Caption_Version", "Version"); } }
        public static string Caption_DatabaseVendor { get { return GetNodeValue("Caption_DatabaseVendor", "Database vendor"); } }
        public static string Caption_DatabaseVersion { get { return GetNodeValue("Caption_DatabaseVersion", "Database version"); } }

        /// <summary>
        /// Recipients label.
        /// </summary>
        public static string Caption_Recipients { get { return GetNodeValue("Caption_Recipients", "Recipients"); } }

        /// <summary>
        /// Socket and schedule labels.
        /// </summary>
        public static string Caption_Sockets { get { return GetNodeValue("Caption_Sockets", "Sockets"); } }
        public static string Caption_SendEvery { get { return GetNodeValue("Caption_SendEvery", "Send every"); } }
        /// <summary>
        /// Lower-case default "on", unlike the capitalized captions around it; the casing is
        /// whatever the file stores.
        /// </summary>
        public static string Caption_On { get { return GetNodeValue("Caption_On", "on"); } }

        /// <summary>
        /// Copy and images labels.
        /// </summary>
        public static string Caption_Copy { get { return GetNodeValue("Caption_Copy", "Copy"); } }
        public static string Caption_Images { get { return GetNodeValue("Caption_Images", "Images"); } }

        /// <summary>
        /// Chart numbers are written into each default text. Six keys cover charts 1 to 4, 8 and 9,
        /// each with its own element.
        /// </summary>
        public static string Caption_Chart1 { get { return GetNodeValue("Caption_Chart1", "Chart1 (Alarms vs. Contact groups)"); } }
        public static string Caption_Chart2 { get { return GetNodeValue("Caption_Chart2", "Chart2 (Alarms vs. Alarm States)"); } }
        public static string Caption_Chart3 { get { return GetNodeValue("Caption_Chart3", "Chart3 (Alarms vs. Alarm Priority)"); } }
        public static string Caption_Chart4 { get { return GetNodeValue("Caption_Chart4", "Chart4 (Alarms vs. Alarm Type)"); } }
        public static string Caption_Chart8 { get { return GetNodeValue("Caption_Chart8", "Chart8 (Alarms with Socket Details)"); } }
        public static string Caption_Chart9 { get { return GetNodeValue("Caption_Chart9", "Chart9 (Sockets with Alarm Details)"); } }

        /// <summary>
        /// Generated and managed alarm labels.
        /// </summary>
        public static string Caption_GeneratedAlarms { get { return GetNodeValue("Caption_GeneratedAlarms", "Generated Alarms"); } }
        public static string Caption_GestionedAlarm { get { return GetNodeValue("Caption_GestionedAlarm", "Gestioned alarms"); } }
        
        /// <summary>
        /// Phase labels and units for a phasor view.
        /// </summary>
        public static string Caption_Milliseconds { get { return GetNodeValue("Caption_Milliseconds", "Milliseconds"); } }
        public static string Caption_PhaseA { get { return GetNodeValue("Caption_PhaseA", "Phase A"); } }
        public static string Caption_PhaseB { get { return GetNodeValue("Caption_PhaseB", "Phase B"); } }
        public static string Caption_PhaseC { get { return GetNodeValue("Caption_PhaseC", "Phase C"); } }
        public static string Caption_Voltage { get { return GetNodeValue("Caption_Voltage", "Voltage"); } }

        /// <summary>
        /// Angle labels for voltage and current phases.
        /// </summary>
        public static string Caption_VoltagePhaseAngle { get { return GetNodeValue("Caption_VoltagePhaseAngle", "Voltage Phase Angle"); } }
        public static string Caption_CurrentPhaseAngle { get { return GetNodeValue("Caption_CurrentPhaseAngle", "Current Phase Angle"); } }
        
        #region BuilReport capations
        /// <summary>
        /// Report builder labels.
        /// </summary>
        public static string Caption_LoadReport { get { return GetNodeValue("Caption_LoadReport", "Load report"); } }
        public static string Caption_SelectReport { get { return GetNodeValue("Caption_SelectReport", "Select a report"); } }
        public static string Caption_SynoVanDevices { get { return GetNodeValue("Caption_SynoVanDevices", "SynoVan Devices"); } }
        public static string Caption_PrimeWebDevice { get { return GetNodeValue("Caption_PrimeWebDevice", "PrimeWeb Devices"); } }
        /// <summary>
        /// View type labels.
        /// </summary>
        public static string Caption_Grid { get { return GetNodeValue("Caption_Grid", "Grid"); } }
        public static string Caption_Cube { get { return GetNodeValue("Caption_Cube", "Cube"); } }
        #endregion BuilReport capations

        #region Errors
        /// <summary>
        /// Link text back to login.
        /// </summary>
        public static string Caption_ReturnToLogin { get { return GetNodeValue("Caption_ReturnToLogin", "Return to login page"); } }
        #endregion Errors

        /// <summary>
        /// Import status labels.
        /// </summary>
        public static string Caption_Importing { get { return GetNodeValue("Caption_Importing", "Importing"); } }
        public static string Caption_Confirm { get { return GetNodeValue("Caption_Confirm", "Confirm"); } }
        /// <summary>
        /// Standard label.
        /// </summary>
        public static string Caption_Standard { get { return GetNodeValue("Caption_Standard", "Standard"); } }

        /// <summary>
        /// Process status labels.
        /// </summary>
        public static string Caption_Starting { get { return GetNodeValue("Caption_Starting", "Starting"); } }
        public static string Caption_SynoVanFile { get { return GetNodeValue("Caption_SynoVanFile", "SynovanFile"); } }
        /// <summary>
        /// Three choices, insert zero, insert null and no insert, each its own element; the
        /// parentheses in "Insert zero(0)" are part of the text.
        /// </summary>
        public static string Caption_InsertZero { get { return GetNodeValue("Caption_InsertZero", "Insert zero(0)"); } }
        public static string Caption_InsertNull { get { return GetNodeValue("Caption_InsertNull", "Insert null"); } }
        public static string Caption_NoInsert { get { return GetNodeValue("Caption_NoInsert", "No insert"); } }
        /// <summary>
        /// Process stage labels; plain text.
        /// </summary>
        public static string Caption_ReadingTheFile { get { return GetNodeValue("Caption_ReadingTheFile", "Reading the file"); } }
        public static string Caption_ProcessStart { get { return GetNodeValue("Caption_ProcessStart", "Process Start"); } }
        public static string Caption_ProcessEnd { get { return GetNodeValue("Caption_ProcessEnd", "Process End"); } }
        public static string Caption_Process { get { return GetNodeValue("Caption_Process", "Process"); } }
        /// <summary>
        /// Remote settings labels. Caption_CheckRemoteFolders ends with a colon, and any interval
        /// is shown after it.
        /// </summary>
        public static string Caption_RemoteSettings { get { return GetNodeValue("Caption_RemoteSettings", "Remote Settings"); } }
        public static string Caption_RemoteOptions { get { return GetNodeValue("Caption_RemoteOptions", "Remote Options"); } }
        public static string Caption_EnableRemoteSettings { get { return GetNodeValue("Caption_EnableRemoteSettings", "Enable remote settings"); } }
        public static string Caption_RemoteFolder { get { return GetNodeValue("Caption_RemoteFolder", "Remote Folder"); } }
        public static string Caption_RemoteFolders { get { return GetNodeValue("Caption_RemoteFolders", "Remote Folders"); } }
        public static string Caption_CheckRemoteFolders { get { return GetNodeValue("Caption_CheckRemoteFolders", "Check remote folders every:"); } }
        
        /// <summary>
        /// Plural time units, separate from the singular Caption_Hour and Caption_Minute.
        /// </summary>
        public static string Caption_Hours { get { return GetNodeValue("Caption_Hours", "Hours"); } }
        public static string Caption_Minutes { get { return GetNodeValue("Caption_Minutes", "Minutes"); } }
        /// <summary>
        /// Start and stop labels for moving files.
        /// </summary>
        public static string Caption_StartMoveFiles { get { return GetNodeValue("Caption_StartMoveFiles", "Start move files"); } }
        public static string Caption_StopMoveFiles { get { return GetNodeValue("Caption_StopMoveFiles", "Stop move files"); } }
        /// <summary>
        /// Caption_NoFilesMoved and Message_NoFilesMoved are two different elements with different
        /// default wording.
        /// </summary>
        public static string Caption_NoFilesMoved { get { return GetNodeValue("Caption_NoFilesMoved", "No Files Moved"); } }
        
        public static string Caption_IncludeCRLF { get { return GetNodeValue("Caption_IncludeCRLF", "Include CLRF code"); } }

        #region TransmissionTypes
        /// <summary>
        /// D.P. (Data Presentment).
        /// </summary>
        public static string Caption_DataPresentment { get { return GetNodeValue("Caption_DataPresentment", "DP (Data Presentment)"); } }
        /// <summary>
        /// BI (Billing).
        /// </summary>
        public static string Caption_Billing { get { return GetNodeValue("Caption_Billing", "BI (Billing)"); } }
        /// <summary>
        /// BK (Back up).
        /// </summary>
        public static string Caption_InBackUp { get { return GetNodeValue("Caption_InBackUp", "BK (BackUp)"); } }
        /// <summary>
        /// NE (New).
        /// </summary>
        public static string Caption_New { get { return GetNodeValue("Caption_New", "NE (New)"); } }
        /// <summary>
        /// RE (Restransmit).
        /// </summary>
        public static string Caption_Restransmit { get { return GetNodeValue("Caption_Restransmit", "RE (Restransmit)"); } }
        /// <summary>
        /// RU (Restransmit and update).
        /// </summary>
        public static string Caption_RetransmitAndUpdate { get { return GetNodeValue("Caption_RetransmitAndUpdate", "RU (Retransmit and update)"); } }
        /// <summary>
        /// FI (Final Upload).
        /// </summary>
        public static string Caption_FinalUpload { get { return GetNodeValue("Caption_FinalUpload", "FI (Final upload)"); } }
        #endregion
       
        /// <summary>
        /// Dial number (s).
        /// </summary>
        public static string Caption_DialsNumber{ get { return GetNodeValue("Caption_DialsNumber", "Number of dials"); } }
        /// <summary>
        /// Rate code.
        /// </summary>
        public static string Caption_RateCode{ get { return GetNodeValue("Caption_RateCode", "Rate code"); } }
        /// <summary>
        /// Stop read decimals positions
        /// </summary>
        public static string Caption_StopDecimals{ get { return GetNodeValue("Caption_StopDecimals", "Stop reading decimal positions"); } }
        /// <summary>
        /// Start read decimals positions
        /// </summary>
        public static string Caption_StartDecimals{ get { return GetNodeValue("Caption_StartDecimals", "Start reading decimal positions"); } }

        /// <summary>
        /// Labels for file naming settings.
        /// </summary>
        public static string Caption_AdditionalSettings { get { return GetNodeValue("Caption_AdditionalSettings", "Additional settings"); } }
        public static string Caption_FileName { get { return GetNodeValue("Caption_FileName", "File Name"); } }
        public static string Caption_Prefix { get { return GetNodeValue("Caption_Prefix", "Prefix"); } }
        public static string Caption_Suffix { get { return GetNodeValue("Caption_Suffix", "Suffix"); } }
        /// <summary>
        /// Transmission type label; the type names above come from their own elements.
        /// </summary>
        public static string Caption_TransmissionType { get { return GetNodeValue("Caption_TransmissionType", "Transmission type"); } }

        #region File import messages
        /// <summary>
        /// Many of the following messages take {0} or {1} placeholders filled by string.Format in
        /// the caller. A translation must keep every index the caller relies on and must not add a
        /// higher one, because string.Format throws FormatException when a placeholder has no
        /// matching argument.
        /// </summary>
        public static string Message_ImportingEventsFile { get { return GetNodeValue("Message_ImportingEventsFile", "Importing Events file"); } }
        public static string Message_ImportingRegistersFile { get { return GetNodeValue("Message_ImportingRegistersFile", "Importing Registers file"); } }
        public static string Message_ImportingMassMemoryFile { get { return GetNodeValue("Message_ImportingMassMemoryFile", "Importing Mass Memmory file"); } }
        
        /// <summary>
        /// Both status messages are fixed sentences with no values.
        /// </summary>
        public static string Message_FileIntegrity { get { return GetNodeValue("Message_FileIntegrity", "LoadFile. File integrity O.K."); } }
        public static string Message_MinimumFileSize { get { return GetNodeValue("Message_MinimumFileSize", "LoadFile. Minimum File size O.K."); } }
        
        /// <summary>
        /// A value goes after the colon: formatting with "yes" gives "Device DST in use : yes".
        /// </summary>
        public static string Message_DeviceDSTInUse { get { return GetNodeValue("Message_DeviceDSTInUse", "Device DST in use : {0}"); } }

        /// <summary>
        /// Start message with no values.
        /// </summary>
        public static string Message_StartingImportProcess { get { return GetNodeValue("Message_StartingImportProcess", "Starting Import Process"); } }
        
        /// <summary>
        /// Fixed progress messages without counts.
        /// </summary>
        public static string Message_SavingData { get { return GetNodeValue("Message_SavingData", "Saving Data..."); } }
        public static string Message_SaveSockets { get { return GetNodeValue("Message_SaveSockets", "Save Sockets..."); } }
        /// <summary>
        /// The count goes into {0}: formatting with 250 gives "Saving Readings, 250 items...". The
        /// ellipsis is literal text, not a format element.
        /// </summary>
        public static string Message_SavingReadings { get { return GetNodeValue("Message_SavingReadings", "Saving Readings, {0} items..."); } }
        public static string Message_SavingMassMemory { get { return GetNodeValue("Message_SavingMassMemory", "Saving Mass Memmory, {0} items..."); } }
        public static string Message_SavingRegisters { get { return GetNodeValue("Message_SavingRegisters", "Saving Registers, {0} items..."); } }
        public static string Message_SavingEvents { get { return GetNodeValue("Message_SavingEvents", "Saving Events, {0} items..."); } }
        /// <summary>
        /// The load profile pair follows the same pattern: formatting with 96 gives "Saving Load
        /// Profile, 96 items...".
        /// </summary>
        public static string Message_SavingLoadProfile { get { return GetNodeValue("Message_SavingLoadProfile", "Saving Load Profile, {0} items..."); } }
        public static string Message_SavingNewLoadProfile { get { return GetNodeValue("Message_SavingNewLoadProfile", "Saving New Load Profile, {0} items..."); } }
        /// <summary>
        /// Unlike its neighbours, this default has no "items" word after {0}: formatting with 8
        /// gives "Saving Clients, 8...".
        /// </summary>
        public static string Message_SavingClients { get { return GetNodeValue("Message_SavingClients", "Saving Clients, {0}..."); } }
        /// <summary>
        /// The ellipsis sits before the count here: formatting with 40 gives "Saving Devices..., 40
        /// items.".
        /// </summary>
        public static string Message_SavingDevices { get { return GetNodeValue("Message_SavingDevices", "Saving Devices..., {0} items."); } }
        /// <summary>
        /// This default has no comma before the count: formatting with 6 gives "Saving
        /// CallSchedules 6 items...".
        /// </summary>
        public static string Message_SavingCallSchedules { get { return GetNodeValue("Message_SavingCallSchedules", "Saving CallSchedules {0} items..."); } }

        /// <summary>
        /// The key says Validation while the default text says "ValidSchedules"; it takes one count
        /// in {0}.
        /// </summary>
        public static string Message_SavingValidationSchedules { get { return GetNodeValue("Message_SavingValidationSchedules", "Saving ValidSchedules, {0} items..."); } }
        /// <summary>
        /// Count messages for workflows, port groups and last reads all take one value in {0}.
        /// </summary>
        public static string Message_SavingScheduledWorkflows { get { return GetNodeValue("Message_SavingScheduledWorkflows", "Saving ScheduledWorkflows, {0} items..."); } }
        public static string Message_SavingPortGroups { get { return GetNodeValue("Message_SavingPortGroups", "Saving Port Groups, {0} items..."); } }
        public static string Message_SavingLastRead { get { return GetNodeValue("Message_SavingLastRead", "Saving LastReads, {0} items..."); } }
        public static string Message_SavingDeviceLastRead { get { return GetNodeValue("Message_SavingDeviceLastRead", "Saving Categorized LastReads, {0} items..."); } }

        /// <summary>
        /// The {0} before "s." is the elapsed time: formatting with 2.5 gives "Saving Data Done,
        /// Time Ellapsed 2.5s." under a culture with a period as the decimal separator, or "2,5s."
        /// under one with a comma. The number type and precision depend on the caller.
        /// </summary>
        public static string Message_SavingDataDone { get { return GetNodeValue("Message_SavingDataDone", "Saving Data Done, Time Ellapsed {0}s."); } }
        /// <summary>
        /// Each Done message below follows the same {0}s. pattern for elapsed seconds and reads its
        /// own element, so every one needs its own translation.
        /// </summary>
        public static string Message_SavingSocketsDone { get { return GetNodeValue("Message_SavingSocketsDone", "Saving Sockets Done, Time Ellapsed {0}s."); } }
        public static string Message_SavingReadingsDone { get { return GetNodeValue("Message_SavingReadingsDone", "Saving Readings Done, Time Ellapsed {0}s."); } }
        public static string Message_SavingNewLoadProfileDone { get { return GetNodeValue("Message_SavingNewLoadProfileDone", "Saving New Load Profile Done, Time Ellapsed {0}s."); } }
        public static string Message_SavingOldLoadProfileDone { get { return GetNodeValue("Message_SavingOldLoadProfileDone", "Saving Old Load Profile Done, Time Ellapsed {0}s."); } }
        public static string Message_SavingRegistersDone { get { return GetNodeValue("Message_SavingRegistersDone", "Saving Registers Done, Time Ellapsed {0}s."); } }
        public static string Message_SavingEventsDone { get { return GetNodeValue("Message_SavingEventsDone", "Saving Events Done, Time Ellapsed {0}s."); } }
        public static string Message_SavingClientsDone { get { return GetNodeValue("Message_SavingClientsDone", "Saving Clients Done, Time Ellapsed {0}s."); } }
        public static string Message_SavingDevicesDone { get { return GetNodeValue("Message_SavingDevicesDone", "Saving Devices Done, Time Ellapsed {0}s."); } }
        public static string Message_SavingCallSchedulesDone { get { return GetNodeValue("Message_SavingCallSchedulesDone", "Saving CallSchedules Done, Time Ellapsed {0}s."); } }
        public static string Message_SavingValidationSchedulesDone { get { return GetNodeValue("Message_SavingValidationSchedulesDone", "Saving ValidSchedules Done, Time Ellapsed {0}s."); } }
        public static string Message_SavingScheduledWorkflowsDone { get { return GetNodeValue("Message_SavingScheduledWorkflowsDone", "Saving ScheduledWorkflows Done, Time Ellapsed {0}s."); } }
        public static string Message_SavingPortGroupsDone { get { return GetNodeValue("Message_SavingPortGroupsDone", "Saving Port Groups Done, Time Ellapsed {0}s."); } }
        public static string Message_SavingLastReadDone { get { return GetNodeValue("Message_SavingLastReadDone", "Saving LastReads Done, Time Ellapsed {0}s."); } }
        public static string Message_SavingDeviceLastReadDone { get { return GetNodeValue("Message_SavingDeviceLastReadDone", "Saving Categorized LastReads Done, Time Ellapsed {0}s."); } }

        /// <summary>
        /// Start and end markers with no values.
        /// </summary>
        public static string Message_DataSaveStart { get { return GetNodeValue("Message_DataSaveStart", "Data Save Start"); } }
        public static string Message_DataSaveEnd { get { return GetNodeValue("Message_DataSaveEnd", "Data Save End"); } }
        
        /// <summary>
        /// Counts for the device comparison: formatting with 5 gives "New Devices 5."; the modified
        /// and unchanged lines work the same way.
        /// </summary>
        public static string Message_NewDevices { get { return GetNodeValue("Message_NewDevices", "New Devices {0}."); } }
        public static string Message_ModifiedDevices { get { return GetNodeValue("Message_ModifiedDevices", "Modified Devices {0}."); } }
        public static string Message_UnchangedDevices { get { return GetNodeValue("Message_UnchangedDevices", "Unchanged Devices {0}."); } }
        
        /// <summary>
        /// Count of valid readings in {0}, with the same trailing ellipsis as the saving messages.
        /// </summary>
        public static string Message_ValidReadings { get { return GetNodeValue("Message_ValidReadings", "Valid Readings, {0} items..."); } }
        /// <summary>
        /// {0} is the count, and {1} uses the custom pattern MM/dd/yyyy HH:mm:ss, so the second
        /// argument must accept that pattern, such as a DateTime. With 12 and a DateTime, the text
        /// begins "12 readings ignored before minimum date in the past (" followed by month, day,
        /// four-digit year and 24-hour time; "/" and ":" become the culture's separators.
        /// </summary>
        public static string Message_ReadingsDeletedBeforePastDate { get { return GetNodeValue("Message_ReadingsDeletedBeforePastDate", "{0} readings ignored before minimum date in the past ({1:MM/dd/yyyy HH:mm:ss})"); } }
        /// <summary>
        /// Only a count: formatting with 7 gives "7 readings ignored before last read date".
        /// </summary>
        public static string Message_ReadingsDeletedBeforeLastReadDates { get { return GetNodeValue("Message_ReadingsDeletedBeforeLastReadDates", "{0} readings ignored before last read date"); } }
        /// <summary>
        /// Same single count as the previous message, for categorized last read dates.
        /// </summary>
        public static string Message_ReadingsDeletedBeforeCategorizedLastReadDate { get { return GetNodeValue("Message_ReadingsDeletedBeforeCategorizedLastReadDate", "{0} readings ignored before their categorized last read date"); } }
        /// <summary>
        /// Mirrors the past-date message with the same {1:MM/dd/yyyy HH:mm:ss} pattern. A
        /// translation may reorder {0} and {1} or change the pattern, since string.Format takes the
        /// pattern from whatever text the file supplies.
        /// </summary>
        public static string Message_ReadingsDeletedAfeterFutureDate { get { return GetNodeValue("Message_ReadingsDeletedAfeterFutureDate", "{0} readings ignored after maximum date in the future ({1:MM/dd/yyyy HH:mm:ss})"); } }

        /// <summary>
        /// Fixed progress messages without values.
        /// </summary>
        public static string Message_RemovingWrongEntries { get { return GetNodeValue("Message_RemovingWrongEntries", "Removing wrong entries"); } }
        public static string Message_SaveForDevicesDone { get { return GetNodeValue("Message_SaveForDevicesDone", "Save for devices, Done."); } }
        public static string Message_ComparingDBandMappedDevices { get { return GetNodeValue("Message_ComparingDBandMappedDevices", "Comparing Devices From DB and Mapping readings..."); } }
        /// <summary>
        /// One elapsed-seconds value in {0}, as in the Done messages above.
        /// </summary>
        public static string Message_ComparingDBandMappedDevicesDone { get { return GetNodeValue("Message_ComparingDBandMappedDevicesDone", "Comparing Devices From DB and Mapping readings Done, Time Ellapsed {0}s."); } }
        /// <summary>
        /// A count in {0}, then its Done message with elapsed seconds in {0}.
        /// </summary>
        public static string Message_AddingReadingDetailToProfile { get { return GetNodeValue("Message_AddingReadingDetailToProfile", "Adding Reading detail to Profile, {0} items..."); } }
        public static string Message_AddingReadingDetailToProfileDone { get { return GetNodeValue("Message_AddingReadingDetailToProfileDone", "Adding Reading detail to Profile Done, Time Ellapsed {0}s."); } }
        /// <summary>
        /// Start and end markers for cleaning.
        /// </summary>
        public static string Message_CleanReadingsStart { get { return GetNodeValue("Message_CleanReadingsStart", "Clean readings start"); } }
        public static string Message_CleanReadingsEnd { get { return GetNodeValue("Message_CleanReadingsEnd", "Clean readings end"); } }
        /// <summary>
        /// One reading count in {0}: formatting with 900 gives "Cleaning load profile readings, 900
        /// readings".
        /// </summary>
        public static string Message_CleaningLoadProfileReadings { get { return GetNodeValue("Message_CleaningLoadProfileReadings", "Cleaning load profile readings, {0} readings"); } }
        /// <summary>
        /// Two placeholders, {0} for the reading count and {1} for elapsed seconds: 900 and 4 give
        /// "Cleaning load profile readings done, 900 readings. Time ellapsed 4s". The register and
        /// event variants below take the same two arguments.
        /// </summary>
        public static string Message_CleaningLoadProfileReadingsDone { get { return GetNodeValue("Message_CleaningLoadProfileReadingsDone", "Cleaning load profile readings done, {0} readings. Time ellapsed {1}s"); } }
        public static string Message_CleaningRegisterReadings { get { return GetNodeValue("Message_CleaningRegisterReadings", "Cleaning registers readings, {0} readings"); } }
        public static string Message_CleaningRegisterReadingsDone { get { return GetNodeValue("Message_CleaningRegisterReadingsDone", "Cleaning registers readings done, {0} readings. Time ellapsed {1}s"); } }
        public static string Message_CleaningEventReadings { get { return GetNodeValue("Message_CleaningEventReadings", "Cleaning event readings, {0} readings"); } }
        public static string Message_CleaningEventReadingsDone { get { return GetNodeValue("Message_CleaningEventReadingsDone", "Cleaning event readings done, {0} readings. Time ellapsed {1}s"); } }
        /// <summary>
        /// The step number goes in {0}: formatting with 2 gives "Updating socket. Step 2".
        /// </summary>
        public static string Message_UpdateSocket { get { return GetNodeValue("Message_UpdateSocket", "Updating socket. Step {0}"); } }
        /// <summary>
        /// Bulk markers with no values.
        /// </summary>
        public static string Message_BulkStart { get { return GetNodeValue("Message_BulkStart", "Bulk Start"); } }
        public static string Message_BulkEnd { get { return GetNodeValue("Message_BulkEnd", "Bulk End"); } }
        /// <summary>
        /// The count goes in {0}: formatting with 300 gives "Bulk Insert for last reads. 300
        /// items.".
        /// </summary>
        public static string Message_BulkInsertLastReads { get { return GetNodeValue("Message_BulkInsertLastReads", "Bulk Insert for last reads. {0} items."); } }
        /// <summary>
        /// Elapsed seconds in {0}, the same pattern as the other Done messages.
        /// </summary>
        public static string Message_BulkInsertLastReadsDone { get { return GetNodeValue("Message_BulkInsertLastReadsDone", "Bulk Insert done for last reads. Time Ellapsed {0}s."); } }
        #endregion File import messages

        #region Tooltips
        /// <summary>
        /// Tooltip sentences. Several defaults name an application, and the whole sentence, name
        /// included, is replaced by the file entry.
        /// </summary>
        public static string Message_AlarmStateDetails { get { return GetNodeValue("Message_AlarmStateDetails", "Create, Edit or Delete custom Alarm States in the PrimeGuard application."); } }
        public static string Message_AlarmPrioritiesDetails { get { return GetNodeValue("Message_AlarmPrioritiesDetails", "Create, Edit or Delete custom Alarm Priorities in the PrimeGuard application."); } }
        public static string Message_AlarmTypeDetails { get { return GetNodeValue("Message_AlarmTypeDetails", "Create, Edit or Delete custom alarm types in the PrimeGuard application."); } }
        public static string Message_AlarmImagesDetails { get { return GetNodeValue("Message_AlarmImagesDetails", "Create, Edit or Delete custom images to relate alarm types an alarm priorities in the PrimeGuard application."); } }
        public static string Message_TaskDetails { get { return GetNodeValue("Message_TaskDetails", "Create, Edit or Delete custom tasks in the PrimeGuard application."); } }
        /// <summary>
        /// Tooltip sentences for workflow, contact and log views; each is one element with no
        /// placeholder.
        /// </summary>
        public static string Message_WorkflowDetails { get { return GetNodeValue("Message_WorkflowDetails", "Configure WorkFlow entries in the application."); } }
        public static string Message_ContactDetails { get { return GetNodeValue("Message_ContactDetails", "Create, edit or delete contacts in the application."); } }
        public static string Message_ContactGroupsDetails { get { return GetNodeValue("Message_ContactGroupsDetails", "Create, edit or delete contact groups in the application."); } }
        public static string Message_LocalBoxDetails { get { return GetNodeValue("Message_LocalBoxDetails", "Look at the localbox entries in the application."); } }
        public static string Message_StatisticsDetails { get { return GetNodeValue("Message_StatisticsDetails", "Look at statistics of workflow summary in the application."); } }
        public static string Message_LogDetails { get { return GetNodeValue("Message_LogDetails", "Check result of workflow excecutions in the application."); } }
        public static string Message_WorkorderDetails { get { return GetNodeValue("Message_WorkorderDetails", "Look at configured Workflow-WorkOrders in the application."); } }
        /// <summary>
        /// The dashboard tooltip holds two sentences in one element, returned together.
        /// </summary>
        public static string Message_DashboardDetails { get { return GetNodeValue("Message_DashboardDetails", "Improve the data analysis using the application dashboard. Distribute your windows in the best way."); } }
        public static string Message_DashboardManagerDetails { get { return GetNodeValue("Message_DashboardManagerDetails", "Configure User Dashboards"); } }
        /// <summary>
        /// Configuration tooltips.
        /// </summary>
        public static string Message_LanguageConf { get { return GetNodeValue("Message_LanguageConf", "Set the application language."); } }
        public static string Message_StyleConfiguration { get { return GetNodeValue("Message_StyleConfiguration", "Set the application skin to apply."); } }
        #endregion

        /// <summary>
        /// Only index {1} appears in the default, so string.Format needs at least two arguments
        /// even though the first is not shown. "Name" and 50 give "The value cannot exceed the 50
        /// characters."; a single argument makes it throw FormatException.
        /// Message_DescriptionLength uses {0} for a similar limit.
        /// </summary>
        public static string Message_StringLength { get { return GetNodeValue("Message_StringLength", "The value cannot exceed the {1} characters."); } }
        /// <summary>
        /// Login failure text; no user name is inserted.
        /// </summary>
        public static string Message_InvalidLoginInfo { get { return GetNodeValue("Message_InvalidLoginInfo", "Invalid Username or Password. Please try again!"); } }
        /// <summary>
        /// Delete confirmation questions; the "(s)" covers both singular and plural in one fixed
        /// string.
        /// </summary>
        public static string Message_DeleteUser { get { return GetNodeValue("Message_DeleteUser", "Are you sure you want to delete the selected user(s)?"); } }
        public static string Message_DeleteWorkflow { get { return GetNodeValue("Message_DeleteWorkflow", "Are you sure you want to delete the selected Workflow(s)?"); } }
        /// <summary>
        /// Password mismatch text; plain sentence.
        /// </summary>
        public static string Message_PasswordNotMatch { get { return GetNodeValue("Message_PasswordNotMatch", "Password confirm do not mach. Please try again!."); } }

        /// <summary>
        /// Contact delete question and load error text.
        /// </summary>
        public static string Message_DeleteContact { get { return GetNodeValue("Message_DeleteContact", "Are you sure you want to delete selected contact(s)?"); } }
        public static string Message_ErrorLoadingContacts { get { return GetNodeValue("Message_ErrorLoadingContacts", "Error loading contacts"); } }

        #region Chart Messages
        /// <summary>
        /// Chart loading messages; plain text.
        /// </summary>
        public static string Message_LoadingDevice { get { return GetNodeValue("Message_LoadingDevice", "Loading Device"); } }
        public static string Message_LoadingReadings { get { return GetNodeValue("Message_LoadingReadings", "Loading readings"); } }
        #endregion
        
        /// <summary>
        /// The number 14 is fixed in the text, with no placeholder to carry it. Any change to the
        /// length checked elsewhere is not reflected here unless the files change too.
        /// </summary>
        public static string Message_UDFLength { get { return GetNodeValue("Message_UDFLength", "Device UDF1 Length is not 14"); } }
        /// <summary>
        /// The count goes in {0}: formatting with 1 gives text ending "variables found : 1".
        /// </summary>
        public static string Message_NotEnoughVariables { get { return GetNodeValue("Message_NotEnoughVariables", "Not enoguh variables to export, variables found : {0}"); } }
        /// <summary>
        /// Detail goes in {0}: formatting with "timeout" gives "Error exporting data : timeout".
        /// </summary>
        public static string Message_ErrorExporting { get { return GetNodeValue("Message_ErrorExporting", "Error exporting data : {0}"); } }
        /// <summary>
        /// Formatting with a day value appends its default string form after "Exporting Day ". A
        /// DateTime argument appears in the current culture's general format unless the translated
        /// entry adds a format such as {0:d}.
        /// </summary>
        public static string Message_ExportingDay { get { return GetNodeValue("Message_ExportingDay", "Exporting Day {0}"); } }
        
        /// <summary>
        /// Tooltip texts for filter and field configuration.
        /// </summary>
        public static string Message_FilterManagerDetails { get { return GetNodeValue("Message_FilterManagerDetails", "Configure the application data filters."); } }
        public static string Message_UserDefinedFieldsDetails { get { return GetNodeValue("Message_UserDefinedFieldsDetails", "Configure User Defined Fields"); } }
        /// <summary>
        /// Validation messages; fixed sentences.
        /// </summary>
        public static string Message_AtLeastOneItemMustBeAdded { get { return GetNodeValue("Message_AtLeastOneItemMustBeAdded", "At least one item must be added to the collection."); } }
        /// <summary>
        /// The dd/mm/yyyy pattern is just words in the message; nothing here parses or validates
        /// dates.
        /// </summary>
        public static string Message_EnterAValidaDateTime { get { return GetNodeValue("Message_EnterAValidaDateTime", "Please enter a valid date in the format dd/mm/yyyy"); } }
        
        /// <summary>
        /// Fixed sentences for device and filter pages.
        /// </summary>
        public static string Message_NoDevicesAssigned { get { return GetNodeValue("Message_NoDevicesAssigned", "No devices assigned!"); } }
        public static string Message_DeleteFilter { get { return GetNodeValue("Message_DeleteFilter", "Are you sure you want to delete the selected filter?"); } }
        public static string Message_NoReactivateAccount { get { return GetNodeValue("Message_NoReactivateAccount", "Your account has not yet be reactivated. Please contact ypur administrator."); } }
        /// <summary>
        /// Plain sentence with no count; the number of attempts is not inserted here.
        /// </summary>
        public static string Message_LoginAttemptsExceeded { get { return GetNodeValue("Message_LoginAttemptsExceeded", "Exceeded the number of attempts allowed. Your login was disabled. An email has been sent to the system administrator."); } }
        /// <summary>
        /// Ends with a colon and has no placeholder, so any value meant to follow it has to be
        /// appended by the caller.
        /// </summary>
        public static string Message_PasswordRecoveryMessage { get { return GetNodeValue("Message_PasswordRecoveryMessage", "Password recovery mail. Your new PrimeWeb password is:"); } }
        public static string Message_DisabledAccountMessage { get { return GetNodeValue("Message_DisabledAccountMessage", "Your PrimeWeb account was disabled because exceed the attempts allowed."); } }
        /// <summary>
        /// The account name goes in {0}: formatting with "operator1" gives "The operator1 account
        /// was disabled because exceed the attempts allowed.".
        /// </summary>
        public static string Message_DisabledAccountAdministrationMessage { get { return GetNodeValue("Message_DisabledAccountAdministrationMessage", "The {0} account was disabled because exceed the attempts allowed."); } }
        /// <summary>
        /// Page description sentences; each has its own element.
        /// </summary>
        public static string Message_AccountSettings { get { return GetNodeValue("Message_AccountSettings", "From here you can change your basic account info and language settings."); } }
        public static string Message_UserExist { get { return GetNodeValue("Message_UserExist", "User name already exists. Please enter a different user name."); } }
        public static string Message_DatabaseDconfiguration { get { return GetNodeValue("Message_DatabaseDconfiguration", "From here you can change the Database configuration data."); } }
        /// <summary>
        /// A long advisory paragraph stored as one element and returned whole.
        /// </summary>
        public static string Message_ChangePassword { get { return GetNodeValue("Message_ChangePassword", "Your password not should be a dictionary word or common name. Please use a password that you don't use anywhere else and change your password on occasion. Never enter your password in a third-party service or software that looks suspicious."); } }
        /// <summary>
        /// Alarm priority and image page descriptions.
        /// </summary>
        public static string Message_CreateAlarmPriority { get { return GetNodeValue("Message_CreateAlarmPriority", "This section allows you to create a custom alarm priority in the application."); } }
        public static string Message_CreateAlarmImage { get { return GetNodeValue("Message_CreateAlarmImage", "This section allows you to create a custom alarm image in the application."); } }
        public static string Message_EditAlarmPriority { get { return GetNodeValue("Message_EditAlarmPriority", "This section allows you to edit custom alarm priority in the application."); } }
        
        /// <summary>
        /// "From here" description sentences for settings pages; each is an independent element.
        /// </summary>
        public static string Message_DashboardManager { get { return GetNodeValue("Message_DashboardManager", "From here you can change the current Dashboard configuration for the application users."); } }
        public static string Message_CreateFilter { get { return GetNodeValue("Message_CreateFilter", "From here you can create new filter in the application."); } }
        public static string Message_EditFilter { get { return GetNodeValue("Message_EditFilter", "From here you can edit filter in the application."); } }
        public static string Message_CreateTask { get { return GetNodeValue("Message_CreateTask", "From here you can create new task in the application."); } }
        public static string Message_EditTask { get { return GetNodeValue("Message_EditTask", "From here you can edit task in the application."); } }
        public static string Message_MailSettings { get { return GetNodeValue("Message_MailSettings", "From here you can configure Mail server settings."); } }
        public static string Message_GPRSSettings { get { return GetNodeValue("Message_GPRSSettings", "From here you can configure GPRS server settings."); } }
        public static string Message_GlobalSettings { get { return GetNodeValue("Message_GlobalSettings", "From here yo can configure global application settings."); } }
        /// <summary>
        /// The key is spelled UserDetils; the file element must match that spelling.
        /// </summary>
        public static string Message_UserDetils { get { return GetNodeValue("Message_UserDetils", "Manage Devices and Reports assigned to current User"); } }
        public static string Message_ImportReports { get { return GetNodeValue("Message_ImportReports", "Select the Report you want to import"); } }
        public static string Message_ReportDetails { get { return GetNodeValue("Message_ReportDetails", "This section allow you to edit the report description."); } }
        /// <summary>
        /// Generic delete confirmation, separate from the user, workflow and contact variants.
        /// </summary>
        public static string Message_ConfirmDelete { get { return GetNodeValue("Message_ConfirmDelete", "Are you sure you want to delete the selected entries?"); } }

        /// <summary>
        /// Validation sentences requiring at least one item; none take a count.
        /// </summary>
        public static string Message_AtLeastOneConditionIsRequired { get { return GetNodeValue("Message_AtLeastOneConditionIsRequired", "At least one condition is required."); } }
        public static string Message_AtLeastOneSocketIsRequired { get { return GetNodeValue("Message_AtLeastOneSocketIsRequired", "At least one Socket is required."); } }
        public static string Message_AtLeastOneNotificationIsRequired { get { return GetNodeValue("Message_AtLeastOneNotificationIsRequired", "At least one Notification is required."); } }
        /// <summary>
        /// A longer sentence than Caption_NewAlarm, stored under a different key.
        /// </summary>
        public static string Message_NewAlarms { get { return GetNodeValue("Message_NewAlarms", "New alarms in the system"); } }

        #region SectionMessages
        /// <summary>
        /// Section description sentences. Some embed product names, and all are replaced whole by
        /// the file entry.
        /// </summary>
        public static string Message_UserSection { get { return GetNodeValue("Message_UserSection", "Create, Edit or Remove users in the application."); } }
        public static string Message_DeviceSection { get { return GetNodeValue("Message_DeviceSection", "Import devices from SynoVan to PrimeWeb, manage variables and more."); } }
        public static string Message_ReportSection { get { return GetNodeValue("Message_ReportSection", "Manage dynamic Reports from PrimeWeb data."); } }
        public static string Message_LogSection { get { return GetNodeValue("Message_LogSection", "Contains website visit information."); } }
        public static string Message_SettingsSection { get { return GetNodeValue("Message_SettingsSection", "Configure Database and Mail settings"); } }
        public static string Message_FilterManagerSection { get { return GetNodeValue("Message_FilterManagerSection", "Create, Edit or Remove filters in the application."); } }
        public static string Message_DynamicReportSection { get { return GetNodeValue("Message_DynamicReportSection", "View assigned dynamic reports of current data."); } }
        public static string Message_StaticReportSection { get { return GetNodeValue("Message_StaticReportSection", "Download reports with data on consumption of your devices."); } }
        /// <summary>
        /// These state that the application restarts; no restart is performed here.
        /// </summary>
        public static string Message_ChangeLanguageWarning { get { return GetNodeValue("Message_ChangeLanguageWarning", "After configure application language, the applicaton will be restarted."); } }
        public static string Message_ChangeDatabaseWarning { get { return GetNodeValue("Message_ChangeDatabaseWarning", "After configure database connection, the applicaton will be restarted."); } }
        public static string Message_OverwriteFilterDates { get { return GetNodeValue("Message_OverwriteFilterDates", "Check this box to overwrite the current date range filter with the selected dates."); } }
        /// <summary>
        /// Password recovery outcome messages; plain sentences.
        /// </summary>
        public static string Message_PasswordRecoverySend { get { return GetNodeValue("Message_PasswordRecoverySend", "Password recovery mail was sended."); } }
        public static string Message_PasswordRecoveryMailError { get { return GetNodeValue("Message_PasswordRecoveryMailError", "There was an error sending mail password recovery."); } }
        /// <summary>
        /// A long sentence about a reports folder; it names no path, so no value is inserted.
        /// </summary>
        public static string Message_StaticReports { get { return GetNodeValue("Message_StaticReports", "These reports are added in the server host file in the folder with the name of the user within the Reports folder and handling must be done manually."); } }
        /// <summary>
        /// Selection rule messages; fixed text.
        /// </summary>
        public static string Message_SelectSingleReport { get { return GetNodeValue("Message_SelectSingleReport", "You must select a single report to view details"); } }
        public static string Message_PrimeWebDevices { get { return GetNodeValue("Message_PrimeWebDevices", "The following list shows the devices that have been imported into the PrimeWeb system"); } }
        
        public static string Message_ChartSection { get { return GetNodeValue("Message_ChartSection", "Allows viewing of data."); } }
        #endregion
        
        /// <summary>
        /// Filter validation messages.
        /// </summary>
        public static string Message_FilterAlreadyExist { get { return GetNodeValue("Message_FilterAlreadyExist", "There is a filter with this description"); } }
        public static string Message_ConditionValidationSuccess { get { return GetNodeValue("Message_ConditionValidationSuccess", "Condition validation successful."); } }
        public static string Message_ConditionValidationFailed { get { return GetNodeValue("Message_ConditionValidationFailed", "Condition validation failed."); } }
        public static string Message_AtLeastOneChannelIsRequired { get { return GetNodeValue("Message_AtLeastOneChannelIsRequired", "At least one channel is required to create a filter."); } }
        public static string Message_AtLeastOneDeviceIsRequired { get { return GetNodeValue("Message_AtLeastOneDeviceIsRequired", "At least one device is required to create a filter."); } }
        /// <summary>
        /// Single-selection rule messages for users.
        /// </summary>
        public static string Message_SelectSingleUser { get { return GetNodeValue("Message_SelectSingleUser", "You must select a single user to view details"); } }
        public static string Message_SelectSingleUserToEdit { get { return GetNodeValue("Message_SelectSingleUserToEdit", "You must select a single user to edit data"); } }
        public static string Message_SynoVanDevices { get { return GetNodeValue("Message_SynoVanDevices", "The following list shows the SynoVan devices that can be imported into the PrimeWeb system."); } }

        /// <summary>
        /// A generic selection requirement sentence.
        /// </summary>
        public static string Message_AtLeastOneItemsMustBeSelected { get { return GetNodeValue("Message_AtLeastOneItemsMustBeSelected", "At least one item must be selected to perform the selected action."); } }
        public static string Message_LayoutSection { get { return GetNodeValue("Message_LayoutSection", "Configure and assign dashboard to application users."); } }

        /// <summary>
        /// Save outcome messages; plain sentences.
        /// </summary>
        public static string Message_InfoSavedSuccessfully { get { return GetNodeValue("Message_InfoSavedSuccessfully", "The information was successfully saved"); } }
        public static string Message_ErrorSavingInformation { get { return GetNodeValue("Message_ErrorSavingInformation", "Error saving data, please try again."); } }
        public static string Message_PhasorialSettings { get { return GetNodeValue("Message_PhasorialSettings", "This section allows you to relate the phasor variables within the application."); } }
        /// <summary>
        /// Duplicate-description messages for layouts and filters; both are fixed text.
        /// </summary>
        public static string Message_LayoutExist { get { return GetNodeValue("Message_LayoutExist", "Layout description already exists. Please enter a different description."); } }
        
        public static string Message_FilterExist { get { return GetNodeValue("Message_FilterExist", "Filter description already exists. Please enter a different description."); } }
        
        #region User message settings
        /// <summary>
        /// Only the wording: the rule that zero means unlimited, as stated in the text, is not
        /// applied by this property.
        /// </summary>
        public static string Message_LoginAttempts { get { return GetNodeValue("Message_LoginAttempts", "The number of attempts allowed to logon before the user account will be locked. Where 0 (zero) is infinite."); } }
        /// <summary>
        /// Setting descriptions; plain sentences.
        /// </summary>
        public static string Message_EnableWorkorder { get { return GetNodeValue("Message_EnableWorkorder", "Allows viewing of the WorkOrders section."); } }
        public static string Message_EnableSendingOfAlarm { get { return GetNodeValue("Message_EnableSendingOfAlarm", "Allows sending alarms."); } }
        #endregion

        /// <summary>
        /// The device goes in {0}: formatting with "A12" gives "This section shows the details of
        /// device A12".
        /// </summary>
        public static string Message_DeviceDetails { get { return GetNodeValue("Message_DeviceDetails", "This section shows the details of device {0}"); } }

        /// <summary>
        /// A date order message; no comparison is made here.
        /// </summary>
        public static string Message_FinalDateMustBeLargerThanInitialDate { get { return GetNodeValue("Message_FinalDateMustBeLargerThanInitialDate", "The final date must be larger than initial date."); } }

        #region EPICA messages 
        /// <summary>
        /// Import error and prompt texts; fixed.
        /// </summary>
        public static string Message_ErrorImportingEPICAFile { get { return GetNodeValue("Message_ErrorImportingEPICAFile", "Error importing EPICA file"); } }
        public static string Message_ImportEPICAFile { get { return GetNodeValue("Message_ImportEPICAFile", "Select a EPICA file to import"); } }
        #endregion EPICA messages 

        /// <summary>
        /// Fixed validation sentence.
        /// </summary>
        public static string Message_InvalidaZipCode { get { return GetNodeValue("Message_InvalidaZipCode", "Type a valid zipcode"); } }
        /// <summary>
        /// The limit goes in {0}: formatting with 100 gives "Description value cannot exceed 100
        /// characters.".
        /// </summary>
        public static string Message_DescriptionLength { get { return GetNodeValue("Message_DescriptionLength", "Description value cannot exceed {0} characters."); } }

        #region Error page
        /// <summary>
        /// Title and body for an error page; neither includes error details.
        /// </summary>
        public static string Message_ErrorTitle { get { return GetNodeValue("Message_ErrorTitle", "Sorry, an error has occurred."); } }
        public static string Message_ErrorMessage { get { return GetNodeValue("Message_ErrorMessage", "An error has occurred during the current request."); } }
        #endregion

        #region Autosweep
        /// <summary>
        /// Autosweep setting descriptions; each is its own element.
        /// </summary>
        public static string Message_WorkflowLogAutosweep { get { return GetNodeValue("Message_WorkflowLogAutosweep", "Set autosweep value for WorkflowLog section"); } }
        public static string Message_LocalBoxAutosweep { get { return GetNodeValue("Message_LocalBoxAutosweep", "Set autosweep value for LocalBox section"); } }
        public static string Message_WorkOrdersAutosweep { get { return GetNodeValue("Message_WorkOrdersAutosweep", "Set autosweep value for WorkOrders section"); } }
        #endregion
        
        #region Errors
        /// <summary>
        /// Three placeholders: "Age", 1 and 10 give "The field Age must be between 1 and 10". A
        /// translation may place them in another order, since the index, not the position, picks
        /// the argument.
        /// </summary>
        public static string Message_InvalidRange { get { return GetNodeValue("Message_InvalidRange", "The field {0} must be between {1} and {2}"); } }
        /// <summary>
        /// Plain sentence; no password value passes through.
        /// </summary>
        public static string Message_CurrentPasswordNotMatch { get { return GetNodeValue("Message_CurrentPasswordNotMatch", "The current password do not match, try again."); } }

        /// <summary>
        /// Database connection error text; no connection details are inserted.
        /// </summary>
        public static string Message_CRDataSourceException { get { return GetNodeValue("Message_CRDataSourceException", "An error has occurred while connecting to the database."); } }
        #endregion

        #region Import validation messages
        /// <summary>
        /// {0} is a day count: formatting with 30 gives text ending "is oldest of 30 days, with
        /// respect to LastRead". The two messages after it take the same single placeholder.
        /// </summary>
        public static string Message_ErrorBeforeLastRead { get { return GetNodeValue("Message_ErrorBeforeLastRead", "The date of the data to be imported, is oldest of {0} days, with respect to LastRead"); } }
        public static string Message_ErrorAfterLastRead { get { return GetNodeValue("Message_ErrorAfterLastRead", "The date of the data to be imported, up to {0} days, with respect to LastRead"); } }
        public static string Message_ErrorAfterWorkstationDate { get { return GetNodeValue("Message_ErrorAfterWorkstationDate", "The date of the data to be imported, up to {0} days, with respect to WorkStation date"); } }
        /// <summary>
        /// Interval validation messages; plain sentences with no dates inserted.
        /// </summary>
        public static string Message_ErrorIntervals { get { return GetNodeValue("Message_ErrorIntervals", "All intervals have a timestamp earlier than last read date"); } }
        public static string Message_ErrorIntervalsEvents { get { return GetNodeValue("Message_ErrorIntervalsEvents", "All intervals have a timestamp earlier than Last read from Events date, or contains no new events"); } }
        public static string Message_ErrorIntervalsRegisters { get { return GetNodeValue("Message_ErrorIntervalsRegisters", "All intervals have a timestamp earlier than LastRegister date, or contains no new registers"); } }
        /// <summary>
        /// Fixed instruction text naming a configuration step.
        /// </summary>
        public static string Message_ErrorVariables { get { return GetNodeValue("Message_ErrorVariables", "Device does not have configured channels, please configure channels in Config  and  try a new import"); } }
        /// <summary>
        /// {0} appears twice, and both take the first argument, so formatting with "M7" puts M7 in
        /// both places and one argument is enough. The folder names are fixed words, not values
        /// filled in here.
        /// </summary>
        public static string Message_ErrorRegister { get { return GetNodeValue("Message_ErrorRegister", "No configured registers to import. Open Config to add registers to {0}, then move this device's files from the UNSUCCESSFULL_UNPACKING_FILES folder to the DOWNLOAD folder. Device:{0}"); } }
        /// <summary>
        /// Also repeats {0}, so both device mentions show the same argument.
        /// </summary>
        public static string Message_ErrorVariablesDevice { get { return GetNodeValue("Message_ErrorVariablesDevice", "Channels set to Device {0} does not correspond to channels of the  Device {0}"); } }
        /// <summary>
        /// Plain form of the import error; the WithDetails version below adds a {0} for the file
        /// name. The key's own spelling must be used in the file.
        /// </summary>
        public static string Message_ErrrorImportinFile { get { return GetNodeValue("Message_ErrrorImportinFile", "Error importing file"); } }
        /// <summary>
        /// The file goes in {0}: formatting with "a.dat" gives "Error importing file : a.dat".
        /// </summary>
        public static string Message_ErrorImportingFileWithDetails { get { return GetNodeValue("Message_ErrorImportingFileWithDetails", "Error importing file : {0}"); } }
        /// <summary>
        /// Fixed error texts for file setting and reading problems.
        /// </summary>
        public static string Message_ErrorFailedObtainingFileSettings { get { return GetNodeValue("Message_ErrorFailedObtainingFileSettings", "Error, failed obtaining file setting"); } }
        public static string Message_ErrorNoReadingsToImport { get { return GetNodeValue("Message_ErrorNoReadingsToImport", "No readings to import"); } }
        /// <summary>
        /// The file goes in {0}, as in the other WithDetails variants.
        /// </summary>
        public static string Message_ErrorNoReadingsToImportWithDetails { get { return GetNodeValue("Message_ErrorNoReadingsToImportWithDetails", "No readings to import in file : {0}"); } }
        public static string Message_ErrorLoadingFile { get { return GetNodeValue("Message_ErrorLoadingFile", "Error loading file"); } }
        /// <summary>
        /// {0} is the file ID and {1} the header ID: 101 and 102 give "File ID(101) Is different
        /// from header id(102), Ignoring file".
        /// </summary>
        public static string Message_ErrorFileIdNotEqualHeaderId { get { return GetNodeValue("Message_ErrorFileIdNotEqualHeaderId", "File ID({0}) Is different from header id({1}), Ignoring file"); } }
        public static string Message_ErrorFileIdDoesNotMatch { get { return GetNodeValue("Message_ErrorFileIdDoesNotMatch", "File ID does not match."); } }
        /// <summary>
        /// The plain form has no value; the WithDetails form below takes the device in {0}.
        /// </summary>
        public static string Message_ErrorDeviceLastReadNotConfigured { get { return GetNodeValue("Message_ErrorDeviceLastReadNotConfigured", "Device must have the correspondent last read configured"); } }
        /// <summary>
        /// Formatting with 9 gives "Device ID(9) must have the correspondent last read configured".
        /// </summary>
        public static string Message_ErrorDeviceLastReadNotConfiguredWithDetails { get { return GetNodeValue("Message_ErrorDeviceLastReadNotConfiguredWithDetails", "Device ID({0}) must have the correspondent last read configured"); } }
        /// <summary>
        /// The plain form and the form with the ID in {0}.
        /// </summary>
        public static string Message_ErrorFileIdIsCorrupt { get { return GetNodeValue("Message_ErrorFileIdIsCorrupt", "File is corrupt."); } }
        public static string Message_ErrorFileIdIsCorruptWithDetails { get { return GetNodeValue("Message_ErrorFileIdIsCorruptWithDetails", "File ID({0}) is corrupt."); } }
        /// <summary>
        /// Fixed error sentences.
        /// </summary>
        public static string Message_ErrorDeviceWasNotCreated { get { return GetNodeValue("Message_ErrorDeviceWasNotCreated", "Device was not Created"); } }
        public static string Message_ErrorFileNotFound { get { return GetNodeValue("Message_ErrorFileNotFound", "File Not Found"); } }
        /// <summary>
        /// Formatting with 55 gives "Device : 55, Not found, Ignoring Readings".
        /// </summary>
        public static string Message_ErrorDeviceNotFound { get { return GetNodeValue("Message_ErrorDeviceNotFound", "Device : {0}, Not found, Ignoring Readings"); } }
        /// <summary>
        /// Fixed error labels for file handling steps.
        /// </summary>
        public static string Message_ErrorMovingStandardFile { get { return GetNodeValue("Message_ErrorMovingStandardFile", "Error moving standard file"); } }
        public static string Message_ErrorSortingFiles { get { return GetNodeValue("Message_ErrorSortingFiles", "Error Sorting Files"); } }
        public static string Message_ErrorCleaningFiles { get { return GetNodeValue("Message_ErrorCleaningFiles", "Error Cleaning Files"); } }
        /// <summary>
        /// Fixed error text.
        /// </summary>
        public static string Message_ErrorSavingData { get { return GetNodeValue("Message_ErrorSavingData", "Error Saving Data"); } }
        public static string Message_ErrorNoRecognizedExtension { get { return GetNodeValue("Message_ErrorNoRecognizedExtension", "No recognized file extension"); } }
        public static string Message_ErrorStoringLastRead { get { return GetNodeValue("Message_ErrorStoringLastRead", "Error storing Last Read"); } }
        public static string Message_ErrorStoringLastReadAndVariables { get { return GetNodeValue("Message_ErrorStoringLastReadAndVariables", "Error storing Last Read and Variables information"); } }
        /// <summary>
        /// The step goes in {0}. The default has a period before the comma, so 3 gives "Error
        /// Saving Data., step 3".
        /// </summary>
        public static string Message_ErrorSavingDataStep { get { return GetNodeValue("Message_ErrorSavingDataStep", "Error Saving Data., step {0}"); } }
        /// <summary>
        /// Step messages for readings; each takes one value in {0}.
        /// </summary>
        public static string Message_ErrorSavingReadings { get { return GetNodeValue("Message_ErrorSavingReadings", "Error Saving Readings, step {0}"); } }
        public static string Message_ErrorValidReadings { get { return GetNodeValue("Message_ErrorValidReadings", "Error Valid Readings, in step {0}"); } }
        /// <summary>
        /// Fixed error texts.
        /// </summary>
        public static string Message_ErrorMeterNotFound { get { return GetNodeValue("Message_ErrorMeterNotFound", "Meter Not Found"); } }
        public static string Message_ErrorNoReadings { get { return GetNodeValue("Message_ErrorNoReadings", "No readings"); } }
        /// <summary>
        /// {0} is the device and {1} the last read date, written in the default string form of
        /// whatever is passed, in the current culture, unless the entry adds a format such as
        /// {1:g}.
        /// </summary>
        public static string Message_ErrorNoLoadProfileReadings { get { return GetNodeValue("Message_ErrorNoLoadProfileReadings", "Device : {0}, Has no LoadProfile readings to save, LastReadDate :  {1}"); } }
        /// <summary>
        /// Same two arguments as the load profile message: device, then last read date.
        /// </summary>
        public static string Message_ErrorNoRegisterReadings { get { return GetNodeValue("Message_ErrorNoRegisterReadings", "Device : {0}, Has no Registers readings to save, LastReadDate :  {1}"); } }
        public static string Message_ErrorNoEventsReadings { get { return GetNodeValue("Message_ErrorNoEventsReadings", "Device : {0}, Has no Events to save, LastReadDate : {1}"); } }
        /// <summary>
        /// Storage error messages that refer to the trace; they carry no values.
        /// </summary>
        public static string Message_ErrorSaveLoadProfile { get { return GetNodeValue("Message_ErrorSaveLoadProfile", "Error storing load profile, revise Service Trace"); } }
        public static string Message_ErrorStoringRegisters { get { return GetNodeValue("Message_ErrorStoringRegisters", "Error storing registers, revise Service Trace"); } }
        public static string Message_ErrorStoringEvents { get { return GetNodeValue("Message_ErrorStoringEvents", "Error storing events, revise Service Trace"); } }
        public static string Message_ErrorStoringEffects { get { return GetNodeValue("Message_ErrorStoringEffects", "Error storing effects by events, revise Service Trace"); } }
        /// <summary>
        /// Only {1} appears, so two arguments are required: "x" and 4 give "Error Mapping events.,
        /// step 4", while a single argument throws FormatException.
        /// </summary>
        public static string Message_ErrorMappingEvents { get { return GetNodeValue("Message_ErrorMappingEvents", "Error Mapping events., step {1}"); } }
        /// <summary>
        /// Fixed socket error text.
        /// </summary>
        public static string Message_ErrorSocketHasNoId { get { return GetNodeValue("Message_ErrorSocketHasNoId", "Socket has no ID"); } }
        /// <summary>
        /// "S1" and 3 give "Socket : S1, has multiple entries, 3".
        /// </summary>
        public static string Message_ErrorSocketHasMultipleEntries { get { return GetNodeValue("Message_ErrorSocketHasMultipleEntries", "Socket : {0}, has multiple entries, {1}"); } }
        /// <summary>
        /// The step goes in {0}, as in the other step messages.
        /// </summary>
        public static string Message_ErrorSavingSockets { get { return GetNodeValue("Message_ErrorSavingSockets", "Error saving sockets. Step {0}"); } }
        /// <summary>
        /// Fixed save error texts.
        /// </summary>
        public static string Message_ErrorSavingDevices { get { return GetNodeValue("Message_ErrorSavingDevices", "Error saving Devices"); } }
        public static string Message_ErrorSavingClients { get { return GetNodeValue("Message_ErrorSavingClients", "Error Saving Clients"); } }
        /// <summary>
        /// The device goes in {0}: formatting with 5 gives "Error updating device 5".
        /// </summary>
        public static string Message_ErrorUpdatingDevice { get { return GetNodeValue("Message_ErrorUpdatingDevice", "Error updating device {0}"); } }
        /// <summary>
        /// Plain status messages.
        /// </summary>
        public static string Message_FormNowSending { get { return GetNodeValue("Message_FormNowSending", "Form is being sent."); } }
        public static string Message_NoNewReadings { get { return GetNodeValue("Message_NoNewReadings", "No new readings"); } }

        /// <summary>
        /// Generic remove confirmation, separate from Message_ConfirmDelete.
        /// </summary>
        public static string Message_ConfirmRemove { get { return GetNodeValue("Message_ConfirmRemove", "Are you sure you want to remove the selected items?"); } }

        /// <summary>
        /// A file name template rather than a sentence: formatting with 42 gives "Standard_42.xml".
        /// A translated entry changes the resulting name, so every language file must keep the same
        /// pattern if the name is to stay the same across languages.
        /// </summary>
        public static string Message_StandardTraceNameByDevice { get { return GetNodeValue("Message_StandardTraceNameByDevice", "Standard_{0}.xml"); } }

        #region Move underlying files messages
        /// <summary>
        /// Fixed start message.
        /// </summary>
        public static string Message_MovingFiles { get { return GetNodeValue("Message_MovingFiles", "Moving files"); } }
        /// <summary>
        /// Elapsed seconds in {0}: formatting with 7 gives "Moving files finished. Time ellapsed
        /// 7s.".
        /// </summary>
        public static string Message_MovingFilesFinshed { get { return GetNodeValue("Message_MovingFilesFinshed", "Moving files finished. Time ellapsed {0}s."); } }
        /// <summary>
        /// Three arguments: "OK", "a.dat" and "z.dat" give "Result: OK The first file was a.dat,
        /// and the last file was z.dat.".
        /// </summary>
        public static string Message_MovingFilesResult { get { return GetNodeValue("Message_MovingFilesResult", "Result: {0} The first file was {1}, and the last file was {2}."); } }
        /// <summary>
        /// The texts that follow give the individual checks as separate elements; this one ends
        /// with a colon and names none of them.
        /// </summary>
        public static string Message_NoFilesMoved { get { return GetNodeValue("Message_NoFilesMoved", "No files were moved, please verify the following:"); } }
        /// <summary>
        /// Fixed sentence; no file count is inserted.
        /// </summary>
        public static string Message_NoFilesMovedFilesOnImport { get { return GetNodeValue("Message_NoFilesMovedFilesOnImport", "No files were moved, there are files still in import process"); } }
        /// <summary>
        /// The escaped quotes put literal double quotes around both paths: "in" and "out" give
        /// Verify if both "in" and "out" paths exist.
        /// </summary>
        public static string Message_PathsExist { get { return GetNodeValue("Message_PathsExist", "Verify if both \"{0}\" and \"{1}\" paths exist."); } }
        /// <summary>
        /// Fixed check texts.
        /// </summary>
        public static string Message_ExportFolderNoExist { get { return GetNodeValue("Message_ExportFolderNoExist", "Export folder does not exist."); } }
        public static string Message_VerifyPermissions { get { return GetNodeValue("Message_VerifyPermissions", "Verify permissions on both source and destination folders."); } }
        /// <summary>
        /// Formatting with "csv" gives "Verify if there are csv files on source folder.".
        /// </summary>
        public static string Message_VerifyFilesToMove { get { return GetNodeValue("Message_VerifyFilesToMove", "Verify if there are {0} files on source folder."); } }
        #endregion

        /// <summary>
        /// {0} is the count and {1} follows "was": 3 and "successful" give "Modification of 3
        /// sockets was successful".
        /// </summary>
        public static string Message_ModifiedSockets { get { return GetNodeValue("Message_ModifiedSockets", "Modification of {0} sockets was {1}"); } }
        #endregion

        #region SQLExceptions

        /// <summary>
        /// The entity name goes in {0}: formatting with "user" gives "The user(s) can't be
        /// eliminate because it has associate data.".
        /// </summary>
        public static string SQLException_547_ForeignKey { get { return GetNodeValue("SQLException_547_ForeignKey", "The {0}(s) can't be eliminate because it has associate data."); } }
        #endregion

        #region Http error pages
        /// <summary>
        /// The key carries the HTTP status code, and the default is the full message text for it.
        /// </summary>
        public static string Error_Code503 { get { return GetNodeValue("Error_Code503", "Service unavailable. Please try again in a few minutes, if the problem persist contact your administrator."); } }
        #endregion

        /// <summary>
        /// Discards the loaded document and loads the current language file again, under the lock
        /// lookups use, so no lookup sees it half-replaced. LoadXmlDocument's result is ignored: on
        /// failure doc stays null, and lookups return defaults until a load succeeds. Each lookup
        /// reloads anyway, so a new language or Path shows on the next read.
        /// </summary>
        public static void ResetLanguage()
        {
            // The same lock as GetNodeValue, so a reset and a lookup never overlap.
            lock (syncRoot)
            {
                // doc is null from here until the load assigns a new document; the lock keeps
                // lookups out of that gap.
                doc = null;

                // Reloads with the language Localization reports now; any exception is caught
                // inside and traced.
                LoadXmlDocument();
            }
        }

        /// <summary>
        /// Resolves one key: loads the current language file, selects the element for the key and
        /// returns its text, or defaultValue when the load fails or the element is absent. It does
        /// not throw for a missing file or key, since LoadXmlDocument catches load errors. The load
        /// and select run inside the lock, so concurrent lookups run one after another, each
        /// reading the file once.
        /// </summary>
        static string GetNodeValue(string propertyName, string defaultValue)
        {
            // Held across both the load and the select, so the doc being queried is the one this
            // call just loaded.
            lock (syncRoot)
            {
            // LoadXmlDocument runs first on every call. When it returns false, the error has
            // already been traced and doc cleared, so the default is returned. Because ||
            // short-circuits, doc is tested only after a load reported success.
            if (!LoadXmlDocument() || doc == null)
                return defaultValue;

            // The relative XPath starts at the document node, so it matches only a direct child of
            // a root element named Language: for Caption_OK the file needs a root Language element
            // with a child Caption_OK. Deeper elements, or a root with another name, are not
            // found; with duplicates, SelectSingleNode returns the first in document order.
            XmlNode node = doc.SelectSingleNode(string.Format("Language/{0}", propertyName));

            // With a file that loaded, a missing element is the only case that returns the
            // default. A partly translated file therefore shows English defaults just for the keys
            // it lacks.
            if (node == null)
                return defaultValue;

            // An element that exists but is empty returns an empty string, not the default.
            // InnerText concatenates the text of all descendants, so nested elements are
            // flattened, and character references come back decoded.
            return node.InnerText;
            }
        }

        /// <summary>
        /// Loads the file chosen by Localization.GetCurrentLanguage from Path into doc and reports
        /// success. Every exception, from a missing directory to malformed XML, is caught and
        /// traced, turns into false, and leaves doc null. It takes no lock; both callers hold
        /// syncRoot while it runs.
        /// </summary>
        static Boolean LoadXmlDocument()
        {
            try
            {
                // A new document is created on every call, so an edited file or a changed language
                // setting is picked up by the next lookup; the previous document is dropped.
                doc = new XmlDocument();
                // With no resolver, DTDs and external entities referenced by the file are not
                // fetched during Load.
                doc.XmlResolver = null;
                // Asked on every load, so the file follows the language selected at the moment of
                // each lookup.
                PSLanguage currentLanguage = Localization.GetCurrentLanguage();

                // Three languages map to three file suffixes: English to .en, Spanish to .es,
                // Portugues to .pt.
                switch (currentLanguage)
                {
                    case PSLanguage.English:
                        // string.Format joins Path and the file name with a backslash: a Path of
                        // D:\Res gives D:\Res\Language.en. Load throws if the file is missing or
                        // not well-formed, which lands in the catch below.
                        doc.Load(string.Format("{0}\\Language.en", Path));
                        break;
                    case PSLanguage.Spanish:
                        // Same join for the Spanish file; a missing Language.es makes every lookup
                        // return the English defaults rather than fall back to the English file.
                        doc.Load(string.Format("{0}\\Language.es", Path));
                        break;
                    case PSLanguage.Portugues:
                        // The Portuguese file is chosen the same way; its suffix .pt has to match
                        // the file on disk exactly as written here.
                        doc.Load(string.Format("{0}\\Language.pt", Path));
                        break;
                    // Any other language value falls back to the English file, so it shares
                    // English's texts and its failures.
                    default:
                        doc.Load(string.Format("{0}\\Language.en", Path));
                        break;
                }

                // Reached only after Load returned, so doc holds the fully parsed file.
                return true;
            }
            catch (Exception ex)
            {
                // Writes the name of the current method, taken from a new StackFrame, and the text
                // PSException.CompleteMessage builds from the exception to the trace listeners
                // under the category "ERROR!". Since every lookup reloads, a file that keeps
                // failing writes this once per lookup.
                Trace.WriteLine(string.Format("{0} : {1}", new StackFrame().GetMethod().Name, PSException.CompleteMessage(ex)), "ERROR!");
                
                // Clearing doc drops the partly built document, so no lookup reads it after a
                // failed load.
                doc = null;

                // False makes GetNodeValue return its default, so callers get the English text
                // rather than an exception.
                return false;
            }
        }
    }
}
