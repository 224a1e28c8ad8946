/*
 * Entry point: hands control straight to CommandHandler.Commands.
 */
namespace WelneVio
{
    class Program
    {
        static void Main()
        {
            CommandHandler.Commands();
        }
    }
}
