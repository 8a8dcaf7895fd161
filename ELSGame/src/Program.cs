namespace ELSGame
{
#if WINDOWS || XBOX
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            using (ClientApp game = new ClientApp())
            {
                game.Run();
            }
        }
    }
#endif
}
