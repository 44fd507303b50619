namespace GenericSetup.EventHandlers
{
    public class SenderArgs
    {
        /// <summary>
        /// The page's action, such as LOAD or EXIT.
        /// </summary>
        public string Action { get; set; }
    }
}
