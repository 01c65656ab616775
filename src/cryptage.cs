/*
 * Character substitution cipher. Each row of tab pairs a plain character with a coded one.
 * encrypte maps every input character from column 0 to column 1, and decrypte maps it from column
 * 1 back to column 0.
 */
using System;

namespace GestAIDMobile
{
    public class cryptage
    {
        /// <summary>
        /// There are 66 rows, matching the hard-coded loop bounds below, so adding a row means
        /// changing both loops. Coded values are all distinct, so decryption inverts encryption;
        /// for example "ab" encrypts to "ce" and "Z9" to "N6". The digit 0 and lowercase accented
        /// letters have no row.
        /// </summary>
        public char[,] tab = { { 'a', 'c' }, {'b','e'} ,{'c','g'} , {'d', 'i' }, {'e', 'k' }, {'f', 'm' },
            {'g' ,'o'} , {'h', 'q' }, { 'i','s' },{'j' ,'u' },{ 'k','w' },{ 'l','y' },
            { 'm','1'},{ 'n','3'},{ 'o','5'},{'p','7'},{'q','9'},{'r' ,':' },
            {'s','.' },{ 't','b'},{'u','d'},{'v','f'},{'w','h'},
            {'x','j'},{'y','l'},{'z','n'},{'1','p'},{'2','r'},{'3','t'},{'4','v'},{'5','x'},{'6','z'},
            {'7','2'},{'8','4'},{'9', '6'},{'#','8' },{':', '/'},{'/','a' },
            {'.','#' }, {' ', ' ' },
            {'A', 'C'},
            {'B', 'E'},
            {'C', 'G'},
            {'D', 'I'},
            {'E', 'K'},
            {'F', 'M'},
            {'G', 'O'},
            {'H', 'Q'},
            {'I', 'S'},
            {'J', 'U'},
            {'K', 'W'},
            {'L', 'Y'},
            {'M', '!'},
            {'N', '%'},
            {'O', '&'},
            {'P', '-'},
            {'Q', '?'},
            {'R', '*'},
            {'S', '_'},
            {'T', 'B'},
            {'U', 'D'},
            {'V', 'F'},
            {'W', 'H'},
            {'X', 'J'},
            {'Y', 'L'},
            {'Z', 'N'}
        };


        public string encrypte(string code)
        {
            string chaineRetour = "";
            string tchaine = code;

            foreach (char b in tchaine)
            {
                // Any character without a row is emitted as '\0', so such characters are lost
                // rather than passed through.
                char c = '\0';

                // The scan does not stop at a match; since keys are unique, exactly one row can
                // match.
                for (int i = 0; i < 66; i++)
                {
                    if (b == tab[i, 0])
                    {
                        c = tab[i, 1];
                    }
                }
                chaineRetour += Convert.ToString(c);
            }
            return chaineRetour;

        }
        public string decrypte(string code)
        {
            string chaineRetour = "";
            string tchaine = code;

            foreach (char b in tchaine)
            {
                char c = '\0';

                // This scan searches the coded column, so decrypte("ce") returns "ab"; a '\0' in
                // the input stays '\0'.
                for (int i = 0; i < 66; i++)
                {
                    if (b == tab[i, 1])
                    {
                        c = tab[i, 0];
                    }
                }
                chaineRetour += Convert.ToString(c);
            }
            return chaineRetour;

        }
    }
}
