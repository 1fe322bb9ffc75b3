/*
 * Runs an endless console loop that prints instructions, reads one line and, when it parses as a
 * positive int, prints every Collatz step from that value down to 1 with a running step count.
 * Text that does not parse as an int goes straight back to the banner, while zero or negative
 * input shows an error and waits for Enter. runit is never set false, so the loop only ends when
 * the process does.
 */
using System;

namespace Collatz_Conjecture
{
    class Program
    {
        static void Main(string[] args)
        {
            // Calling Clear after setting BackgroundColor paints the whole window in that colour,
            // not just the text written afterwards.
            Console.BackgroundColor = ConsoleColor.DarkCyan;
            Console.Clear();
            Console.ForegroundColor = ConsoleColor.White;
            bool runit = true;
            while (runit == true)
            {
                Console.WriteLine("Welcome to Jane Doe's program!");
                Console.WriteLine("Input values to find if the Collatz Conjecture is true.");
                Console.WriteLine("When a number is even it divides by two. When odd, it multiples by three and adds one.");
                Console.WriteLine("The Collatz Conjecture says that an input number will always end at 1.");
                Console.WriteLine(" ");
                Console.WriteLine("DO NOT USE 1 OR LOWER - MUST BE POSITIVE");
                Console.WriteLine("DO NOT USE A NUMBER LONGER THAN 10 DIGITS");
                Console.WriteLine("__________");
                Console.WriteLine(" ");
                Console.WriteLine("Choose a variable.");
                string numberString = Console.ReadLine();
                Console.WriteLine("Variable chosen: {0}", numberString);
                Console.WriteLine(" ");
                int numberReal;
                // Non-numeric or out-of-range text fails here and falls through to the next pass
                // with no message.
                if (int.TryParse(numberString, out numberReal))
                {
                    int number;
                    bool isNum = int.TryParse(numberString, out number) && number > 0;
                    if (!isNum)
                    {
                        Console.WriteLine(" ");
                        Console.WriteLine("ERROR - Input invalid - input whole, positive numbers only.");
                        Console.WriteLine("Press Enter to exit and restart.");
                        Console.ReadLine();
                    }
                    else
                    {
                            // Held as a long so the 3x+1 step can go past int.MaxValue without int
                            // arithmetic.
                            long collatz_value = number;
                            int iteration = 0;
                            // Input 1 skips the loop and prints no steps. For 6 the values are 3,
                            // 10, 5, 16, 8, 4, 2, 1, ending at iteration 8.
                            while (collatz_value != 1)
                            {
                                if ((collatz_value % 2) == 0)
                                {
                                    collatz_value = collatz_value / 2;
                                    Console.WriteLine("EVEN - Value x is now = " + collatz_value);
                                    Console.WriteLine(" ");
                                }
                                else
                                {
                                    collatz_value = (collatz_value * 3) + 1;
                                    Console.WriteLine("ODD - Value x is now = " + collatz_value);
                                    Console.WriteLine(" ");
                                }
                                // Adds one per transformation, so the last printed count is the
                                // number of steps taken to reach 1.
                                iteration = iteration + 1;
                                Console.WriteLine("Iteration number = " + iteration);
                                Console.WriteLine("__________");
                                Console.WriteLine(" ");
                            }
                            Console.WriteLine("Press enter to restart.");
                            Console.WriteLine("__________");
                            Console.WriteLine(" ");
                            Console.ReadLine();
                    }
                }
            }
        }
    }
}
