using System;
using System.Collections;
using System.Collections.Generic;





namespace Parser
{
	public class ScanToArray
	    {

        //using C# ArrayList
        public bool ParseToArrayList(string edit, ref ArrayList List)
        {
            List.Clear();

            bool isEmpty = false;
            bool LetterException = false;
            bool isRange = false;
            bool isStep = false;

            int start=0;
            int length=1;
            int pointer=1;
            int backup = 0;
            int letterCaptureStart = 0;
            int rangeEnd = 0;

            int parseResult = 0;

            // The trailing space acts as a final separator, so a number at the very end of the
            // input is still flushed into the list by the non-letter branch.
            string parse = edit + " ";

            if (string.IsNullOrEmpty(edit) == true) isEmpty = true;

            foreach (char a in parse)
            {
                //check once per char, see if char is a digit. Characters are collected, then the <string> result is sent up for int conversion
                if (char.IsDigit(a) == false)
                {
                    //if it's not a digit, check if it's a letter
                    if (char.IsLetter(a) == true)
                    { // this is a letter (logic here)
                        // A range is opened either by "A" straight away or by a second letter
                        // following a first one. For "1A5" the A stores 1 as the range start, and
                        // the flush after 5 adds 1 to 5 inclusive.
                        if ((LetterException == true || char.ToString(a) == "A")) //exception to a range-step with "A"
                        {
                           LetterException = false;//don't reset first, or risk resetting it too early

                           if (char.ToString(a) == "A") //capture starting point of "A" range
                               {
                               length = pointer - start - 1;
                               // When the A directly follows a separator or another letter there
                               // are no pending digits, so the previous range start is kept.
                               if (length > 0)  //set points if not just a computer error from A written as 1A i.e. (x & "A")
                                    {
                                       parseResult = Convert.ToInt32(parse.Substring(start, length));
                                       backup = parseResult;
                                       letterCaptureStart = parseResult;
                                    }

                               }

                            isRange = true;
                            start = pointer;
                        }
                        else //standard letter ":" = a range exception
                        {
                            // A first letter other than A, K, B or P stores the pending number as
                            // the range start but leaves start where it is. Only a second letter
                            // moves start past both letters; "1xx5" gives 1 to 5.
                            LetterException = true;
                            

                            // K, B and P close the range end and begin the step. For "1A10K2", A
                            // gives start 1, K reads "10" as rangeEnd and the flush of "2" adds 1,
                            // 3, 5, 7, 9.
                            if (char.ToString(a) == "K" | char.ToString(a) == "B" | char.ToString(a) == "P") // K = Range step start. B = toggle. P = plus
                            {
                                isStep = true;
                                length = pointer - start - 1;

                                // No length check is made here, so K, B or P with no digits in
                                // front gives an empty substring, and Convert.ToInt32 throws
                                // FormatException.
                                parseResult = Convert.ToInt32(parse.Substring(start, length));
                                
                                start = pointer;
                                rangeEnd = parseResult;
                                
                                LetterException = false;

                                // After B the flag stays set, so the next letter opens a range
                                // instead of storing a new start.
                                if (char.ToString(a) == "B") //keep the letter exception on if toggle
                                {
                                    LetterException = true;
                                }
                                
                               
                                
                            }
                            else
                            {
                                length = pointer - start - 1; //if not a letter command but a part of the input

                                if (length > 0) //ignore if back-to-back input e.g x::n
                                {
                                    parseResult = Convert.ToInt32(parse.Substring(start, length));
                                    backup = parseResult;
                                    letterCaptureStart = parseResult; 
                                }
                            }
                        }



                    }
                    else
                    {   //so the character is NOT a digit of letter, read the string captured and convert it
                      //declare a string (potential int, read the input just before which would be characters unrecognised as an int, from start to length
                        length = pointer - start - 1;
                        string potentialInt = parse.Substring(start, length);

                        // A length of zero means two separators or a letter and a separator were
                        // adjacent, and nothing is added. Because '-' is a separator, negative
                        // numbers cannot be written.
                        if (length != 0)
                        { //"length ==0" is used to denote a range i.e. "1::2" 

                            // Convert.ToInt32 throws FormatException if letters are still inside
                            // the captured span, and OverflowException for values beyond Int32.
                            parseResult = Convert.ToInt32(potentialInt); // possible exception here


                            if (isRange == true)
                            {
                               //deal with stepping after letter
                                if (isStep == true)
                                {
                                    // The step must be positive or nothing is added. The upper
                                    // bound is inclusive: i < rangeEnd + 1.
                                    for (int i = letterCaptureStart; i < rangeEnd + 1 && parseResult > 0; i = i + parseResult)//from the range start to the range end, stepping by the last number
                                    {
                                        List.Add(i);
                                    }
                                    isRange = false;
                                    isStep = false; //reset exception when used
                                }//end exceptions

                                else //not stepping after letter
                                {
                                    // Plain ranges run upward and inclusive from the stored start.
                                    // If the end is below the start, nothing is added.
                                    for (int i = backup; i < parseResult + 1; i++)
                                    {
                                        List.Add(i);
                                    }

                                    isRange = false; //reset exception once used
                                }

                            }
                            else //no letter exception, just add the result to the Array
                            {
                                List.Add(parseResult);
                            }

                        } //end length==0 exception check

                        // The next number starts just after this separator.
                        start = pointer; // set a new starting position to research for char.isDigit failures
                    }
                    
                }
                pointer++; //if checking a digit, continue trying each char until we capture a non-char.digit and then read it
            }
            return isEmpty;           
        }

        /// <summary>
        /// This parser knows only the doubled-letter range and the K step. A, B and P get no
        /// special handling here.
        /// </summary>
        public bool oldParseToList(string edit, ref List<int> List) //List<int> parsing, standard parser
        {
            List.Clear();

            bool isEmpty = false;
            bool LetterException = false;
            bool isRange = false;
            bool isStep = false;

            int start = 0;
            int length = 1;
            int pointer = 1;
            int backup = 0;
            int letterCaptureStart = 0;
            int rangeEnd = 0;

            int parseResult=0;

            

            string parse = edit + " ";


            if (string.IsNullOrEmpty(edit) == true) isEmpty = true;
            foreach (char x in parse)
            {
                //check once per char, see if char is a digit
                if (char.IsDigit(x) == false)
                {
                    //if it's not a digit, check if it's a letter
                    if (char.IsLetter(x) == true)
                    { //this is a letter (logic here)
                        // The second letter in a row opens the range. The first letter stored the
                        // start in the else branch below.
                        if (LetterException == true)
                        {
                            LetterException = false;

                            isRange = true;
                            start = pointer;
                        }
                        else
                        {
                            LetterException = true;

                            // K takes the digits since the range opened as the inclusive range
                            // end, then the digits after it become the step.
                            if (char.ToString(x) == "K") // letter = K for Range step
                            {
                                isStep = true;
                                length = pointer - start - 1;

                                parseResult = Convert.ToInt32(parse.Substring(start, length));
                                
                                start = pointer;
                                rangeEnd = parseResult;                                
                                
                                LetterException = false;
                            }
                            else
                            {
                                length = pointer - start - 1; //if not a column command but a section of input

                                // Adjacent letters or separators leave length zero, which skips
                                // the conversion and keeps the earlier start.
                                if (length != 0) //ignore if back-to-back input e.g x::n
                                {
                                    parseResult = Convert.ToInt32(parse.Substring(start, length));
                                    backup = parseResult;
                                    letterCaptureStart = parseResult;
                                }


                            }
                        }
                    }
                    else
                    {
                        
                        length = pointer - start - 1;
                        string potentialInt = parse.Substring(start, length);
                        
                        
                        if (length != 0)
                        {

                            parseResult = Convert.ToInt32(potentialInt); // possible exception here


                            if (isRange == true)
                            {
                                //deal with stepping after letter
                                if (isStep == true)
                                {
                                    // Step values of zero or less add nothing. With range 2 to 8
                                    // and step 3 the result is 2, 5, 8.
                                    for (int i = letterCaptureStart; i < rangeEnd + 1 && parseResult > 0; i = i + parseResult) 
                                    {
                                        List.Add(i);
                                    }
                                    isRange = false;
                                    isStep = false;
                                }//end exceptions

                                else //not stepping after letter
                                {
                                    for (int i = backup; i < parseResult + 1; i++)
                                    {
                                        List.Add(i);
                                    }

                                    isRange = false;

                                }
                                
                            }
                            else
                            {
                                List.Add(parseResult);
                            }

                        }

                       
                        start = pointer;
                    }
                    
                }
                pointer++;
            }


            return isEmpty;
        }    
        
        /// <summary>
        /// Same grammar as ParseToArrayList, but with List&lt;int&gt;. The list is cleared first,
        /// so earlier contents are always lost. Duplicates are kept in input order, and the output
        /// is not sorted.
        /// </summary>
        public bool ParseToList(string edit, ref List<int> List) //List<int> parsing with a[::b] range tool added
        {
            List.Clear();

            bool isEmpty = false;
            bool LetterException = false;
            bool isRange = false;
            bool isStep = false;

            int start = 0;
            int length = 1;
            int pointer = 1;
            int backup = 0;
            int letterCaptureStart = 0;
            int rangeEnd = 0;

            int parseResult = 0;



            string parse = edit + " ";


            if (string.IsNullOrEmpty(edit) == true) isEmpty = true;

            foreach (char a in parse)
            {                
                if (char.IsDigit(a) == false)
                {                    
                    if (char.IsLetter(a) == true)
                        { // this is a letter (logic here)
                        if ((LetterException == true || char.ToString(a) == "A")) //exception to a range-step with "A"
                        {
                            LetterException = false;//don't reset first, or risk resetting it too early

                            if (char.ToString(a) == "A") //capture starting point of "A" range
                            {
                                length = pointer - start - 1;
                                if (length > 0)  //set points if not just a computer error from A written as 1A i.e. (x & "A")
                                {
                                    parseResult = Convert.ToInt32(parse.Substring(start, length));
                                    backup = parseResult;
                                    letterCaptureStart = parseResult;
                                }

                            }

                            isRange = true;
                            start = pointer;
                        }
                        else //standard letter ":" = a range exception
                        {
                            LetterException = true;
    
                            if (char.ToString(a) == "K" | char.ToString(a) == "B" | char.ToString(a) == "P") // K = Range step start. B = toggle. P = plus
                            {
                                isStep = true;
                                length = pointer - start - 1;

                                parseResult = Convert.ToInt32(parse.Substring(start, length));

                                start = pointer;
                                rangeEnd = parseResult;

                                LetterException = false;

                                if (char.ToString(a) == "B") //keep the letter exception on if toggle
                                {
                                    LetterException = true;
                                }

                            }
                            else
                            {
                                length = pointer - start - 1; //if not a letter command but a part of the input

                                if (length > 0) //ignore if back-to-back input e.g x::n
                                {
                                    parseResult = Convert.ToInt32(parse.Substring(start, length));
                                    backup = parseResult;
                                    letterCaptureStart = parseResult;
                                }
                            }
                        }



                    }
                    else
                    {   //so the character is NOT a digit of letter, read the string captured and convert it
                        //declare a string (potential int, read the input just before which would be characters unrecognised as an int, from start to length
                        length = pointer - start - 1;
                        string potentialInt = parse.Substring(start, length);


                        if (length != 0)
                        { //"length ==0" is used to denote a range i.e. "1::2" 

                            parseResult = Convert.ToInt32(potentialInt); // possible exception here


                            if (isRange == true)
                            {
                                //deal with stepping after letter
                                if (isStep == true)
                                {
                                    for (int i = letterCaptureStart; i < rangeEnd + 1 && parseResult > 0; i = i + parseResult)//from the range start to the range end, stepping by the last number
                                    {
                                        List.Add(i);
                                    }
                                    isRange = false;
                                    isStep = false; //reset exception when used
                                }//end exceptions

                                else //not stepping after letter
                                {
                                    for (int i = backup; i < parseResult + 1; i++)
                                    {
                                        List.Add(i);
                                    }

                                    isRange = false; //reset exception once used

                                }

                            }
                            else //no letter exception, just add the result to the Array
                            {
                                List.Add(parseResult);
                            }

                        } //end length==0 exception check

                        start = pointer; // set a new starting position to research for char.isDigit failures
                    }
                    
                }
                pointer++;
            }


            return isEmpty;
        }

        /// <summary>
        /// Sorts the caller's list in place, but only for three or more entries. Lists of one or
        /// two entries come back unsorted, and never as a range. sdo is placed between the first
        /// and last of each run of consecutive values. With sdo "-", [1,2,3,5] gives "1-3 5" and
        /// [1,3,5] gives "1 3 5".
        /// </summary>
        public string ListToString(ref List<int> List, string sdo)
        {
            if (List.Count < 1) return "";
            if (List.Count == 1) return List[0].ToString();
            if (List.Count == 2) return List[0].ToString()+" "+List[1].ToString();

            List.Sort();

            string result = "";
            int first = List[0];
            bool sdoStarted = false;


            for (int i = 1; i < List.Count; i++)
            {
                // Outside a run, a value is written only when the next value does not continue it.
                // A value that starts a run is written later as first+sdo+last.
                if (sdoStarted == false)
                {
                    // At the last index, a pair of consecutive values is still joined with sdo.
                    // For [4,6,7] this gives "4 6-7".
                    if (i == List.Count-1)
                    {
                        if (List[i] - List[i - 1] == 1) result += List[i - 1].ToString() + sdo;
                        result += List[i].ToString();
                    }
                    else if (List[i] - List[i - 1] == 1)
                    {
                        first = List[i - 1];
                        sdoStarted = true;
                    }
                    else if (i == 1)
                    {
                        // At i == 1, assignment rather than append writes the first element, which
                        // the loop otherwise never visits.
                        result =first.ToString() + " ";
                        if (List[i + 1] - List[i] != 1) result += List[i].ToString() + " ";
                    }
                    else if (List[i + 1] - List[i] != 1)
                    {
                        result += List[i].ToString()+ " ";
                    }
                }
                else
                {
                    // Inside a run, the last index writes the whole run. If the last value breaks
                    // the run, it is written separately after it.
                    if (i == List.Count-1)
                    {
                        if (List[i] - List[i - 1] == 1)
                        {
                            result += first.ToString() + sdo + List[i].ToString();
                        }
                        else
                        {
                            result += first.ToString() + sdo + List[i - 1].ToString()+" " + List[i].ToString();
                        }
                    }
                    else if (List[i] - List[i - 1] != 1)
                    {
                        sdoStarted = false;
                        result += first.ToString() + sdo + List[i - 1].ToString()+" ";
                        if (List[i + 1] - List[i] != 1) result += List[i].ToString() + " ";
                    }
                }

            }


            return result;
        }

        /// <summary>
        /// Space-separated output with no range shortening. Three or more entries are sorted in
        /// place in the caller's list.
        /// </summary>
        public string ListToString(List<int> List)
        {
            if (List.Count < 1) return "";
            if (List.Count == 1) return List[0].ToString();
            if (List.Count == 2) return List[0].ToString() + " " + List[1].ToString();

            List.Sort();

            string result = "";


            for (int i = 0; i < List.Count; i++)
            {
              if (i == List.Count - 1)
                    {
                        result += List[i].ToString();
                    }
                    else
                    {
                        result = result + List[i].ToString() + " ";
                    }

            }
            
            return result;
        }





        /// <summary>
        /// Both inputs go through ParseToList, so they use the A/K/B/P range notation. Replace
        /// returns the second list and ignores the first. Plus adds only values not yet present,
        /// but duplicates already in the first list remain. Minus takes out one occurrence per
        /// matching value, since List.Remove removes the first match. Toggle removes a present
        /// value or adds a missing one, in the order given by the second list. Any other param
        /// returns the first list sorted and unchanged.
        /// </summary>
        public string AddToList(string first, string second, string param)
        {
            List<int> fs = new List<int>();
            List<int> sd = new List<int>();

            ParseToList(first, ref fs);
            ParseToList(second, ref sd);

            if (param=="Replace")
            {
                return ListToString(sd);
            }

            else
            {
                foreach (int i in sd)
                {
                    if (param == "Plus")
                    {
                        if (fs.Contains(i)==false)
                        {
                            fs.Add(i);
                        }
                    }
                    else if (param == "Minus")
                    {
                        if (fs.Contains(i) == true)
                        {
                            fs.Remove(i);
                        }
                    }

                    else if (param == "Toggle")
                    {
                        if (fs.Contains(i) == true)
                        {
                            fs.Remove(i);
                        }
                        else
                        {
                            fs.Add(i);
                        }
                    }
                }


            // Sorting here means the merged result comes back in ascending order whatever the
            // insertion order was.
            fs.Sort();

             return ListToString(fs);
            }



        }

        /// <summary>
        /// Static copy of ParseToList with the same grammar. It can be used without an instance.
        /// </summary>
        public static bool ToList(string edit, ref List<int> List) //List<int> parsing with a[:b] range tool added
        {
            List.Clear();

            bool isEmpty = false;
            bool LetterException = false;
            bool isRange = false;
            bool isStep = false;

            int start = 0;
            int length = 1;
            int pointer = 1;
            int backup = 0;
            int letterCaptureStart = 0;
            int rangeEnd = 0;

            int parseResult = 0;



            string parse = edit + " ";


            if (string.IsNullOrEmpty(edit) == true) isEmpty = true;

            foreach (char a in parse)
            {
                if (char.IsDigit(a) == false)
                {
                    if (char.IsLetter(a) == true)
                    { // this is a letter (logic here)
                        if ((LetterException == true || char.ToString(a) == "A")) //exception to a range-step with "A"
                        {
                            LetterException = false;//don't reset first, or risk resetting it too early

                            if (char.ToString(a) == "A") //capture starting point of "A" range
                            {
                                length = pointer - start - 1;
                                if (length > 0)  //set points if not just a computer error from A written as 1A i.e. (x & "A")
                                {
                                    parseResult = Convert.ToInt32(parse.Substring(start, length));
                                    backup = parseResult;
                                    letterCaptureStart = parseResult;
                                }

                            }

                            isRange = true;
                            start = pointer;
                        }
                        else //standard letter ":" = a range exception
                        {
                            LetterException = true;


                            if (char.ToString(a) == "K" | char.ToString(a) == "B" | char.ToString(a) == "P") // K = Range step start. B = toggle. P = plus
                            {
                                isStep = true;
                                length = pointer - start - 1;

                                parseResult = Convert.ToInt32(parse.Substring(start, length));

                                start = pointer;
                                rangeEnd = parseResult;

                                LetterException = false;

                                if (char.ToString(a) == "B") //keep the letter exception on if toggle
                                {
                                    LetterException = true;
                                }



                            }
                            else
                            {
                                length = pointer - start - 1; //if not a letter command but a part of the input

                                if (length > 0) //ignore if back-to-back input e.g x::n
                                {
                                    parseResult = Convert.ToInt32(parse.Substring(start, length));
                                    backup = parseResult;
                                    letterCaptureStart = parseResult;
                                }
                            }
                        }



                    }
                    else
                    {   //so the character is NOT a digit of letter, read the string captured and convert it
                        //declare a string (potential int, read the input just before which would be characters unrecognised as an int, from start to length
                        length = pointer - start - 1;
                        string potentialInt = parse.Substring(start, length);


                        if (length != 0)
                        { //"length ==0" is used to denote a range i.e. "1::2" 

                            parseResult = Convert.ToInt32(potentialInt); // possible exception here


                            if (isRange == true)
                            {
                                //deal with stepping after letter
                                if (isStep == true)
                                {
                                    // The step is the last number read. The range start comes from
                                    // the letter that opened the range, and rangeEnd comes from
                                    // the K, B or P.
                                    for (int i = letterCaptureStart; i < rangeEnd + 1 && parseResult > 0; i = i + parseResult)//from the range start to the range end, stepping by the last number
                                    {
                                        List.Add(i);
                                    }
                                    isRange = false;
                                    isStep = false; //reset exception when used
                                }//end exceptions

                                else //not stepping after letter
                                {
                                    for (int i = backup; i < parseResult + 1; i++)
                                    {
                                        List.Add(i);
                                    }

                                    isRange = false; //reset exception once used

                                }

                            }
                            else //no letter exception, just add the result to the Array
                            {
                                List.Add(parseResult);
                            }

                        } //end length==0 exception check

                        start = pointer; // set a new starting position to research for char.isDigit failures
                    }

                }
                pointer++;
            }


            return isEmpty;
        }

	}
}
