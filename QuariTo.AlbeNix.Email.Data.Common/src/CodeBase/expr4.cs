using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CodeBase
{
    /// <summary>
    /// Wraps a native expression handle held as an int, where 0 means no expression. The handle is
    /// only released by calling free().
    /// </summary>
    public class Expr4
    {
        private int expr;
        [DllImport("c4dll.dll")]
        private static extern int expr4parseLow([MarshalAs(UnmanagedType.I4)]int data4, [MarshalAs(UnmanagedType.LPStr)]string expression, [MarshalAs(UnmanagedType.I4)]int tagFile);

        [DllImport("c4dll.dll")]
        private static extern double expr4double([MarshalAs(UnmanagedType.I4)]int expr);

        [DllImport("c4dll.dll")]
        private static extern int expr4dataCB([MarshalAs(UnmanagedType.I4)]int expr);

        [DllImport("c4dll.dll")]
        private static extern void expr4freeCB([MarshalAs(UnmanagedType.I4)]int expr);

        [DllImport("c4dll.dll")]
        private static extern int expr4lenCB([MarshalAs(UnmanagedType.I4)]int expr);

        [DllImport("c4dll.dll")]
        private static extern short expr4nullLow([MarshalAs(UnmanagedType.I4)]int expr, [MarshalAs(UnmanagedType.I2)]short forAdd);

        [DllImport("c4dll.dll")]
        private static extern void expr4sourceW([MarshalAs(UnmanagedType.I4)]int expr, StringBuilder buff);

        [DllImport("c4dll.dll")]
        private static extern void expr4strW([MarshalAs(UnmanagedType.I4)]int expr, StringBuilder buff);

        [DllImport("c4dll.dll")]
        private static extern Int16 expr4typeCB([MarshalAs(UnmanagedType.I4)]int expr);
                
        [DllImport("c4dll.dll")]
        private static extern int expr4true([MarshalAs(UnmanagedType.I4)]int expr);

        public Expr4(){
	        expr=0;
        }
        public Expr4(int ex){
	        expr=ex;
        }
        public int EXPR4{
            get{
                return expr;
            }
        }
        public Expr4(Data4 d,string expression){
	 // This constructor parses directly, without the Data4 and existing-handle checks that parse
	 // makes.
	 expr=expr4parseLow(d.dat(),expression,0);
        }

        public static explicit operator double(Expr4 a){
            return expr4double(a.expr);
        }
        
        /** Returns the <code>Data4</code> object associated with this Expr4 object.
            @return The <code>Data4</code> object asociated with this object.
         */
        public Data4 data(){
	 Data4 temp=new Data4(expr4dataCB(expr));
	 return temp;
        }
        /**     Frees all resources associated with this Expr4 object.
         */
        public void free(){
	 expr4freeCB(expr);
	 // Reset to 0 so that isValid reports no expression and parse may be called again.
	 expr=0;
        }
        /** Returns the length of the result of the expression.
            @return The length of the expression.
         */
        public int len(){
	 return expr4lenCB(expr);
        }
        /** Parses the expression. The Expr4 object is able to parse the expression based on
            the fields of the specified Data4 object. All memory associated with the parse
            operation is freed if the free method is called.
            @param db The Data4 object to parse on. (The fields in this Data4 object are going
            to be used to create the expression.)
            @param The expression (a String).
            @return An error code from the list of error codes (found in the help file).
         */
        public int parse(Data4 db,string expression){
	  if (db.dat()==0) {
             Error4 error=new Error4();
	     return error.throwError(-970,60027);
	   }
	   // A second parse on a live handle is refused. Call free first.
	   if (expr!=0) {
	      Error4 error=new Error4();
	      return error.throwError(-910,60025);
	   }
	   expr=expr4parseLow(db.dat(),expression,0);
	   // The error code comes from the Data4 object after parsing.
	   return db.getErrorCode();
	}
        /** Checks if this object has a valid attached expression. This method is used to
            check if the expression is not empty/null (not valid -- the expression hasn't
            been parsed or there was an error in the parsing process).
            @return 0 if the expression isn't valid otherwise returns non-zero.
         */
        public int isValid(){
	  if (expr==0) 
	    return 0;
	  return 1;
        }
        /** Checks if this expression evaluates to NULL.
            @return Non-zero if this this expression evaluates to NULL. Zero otherwise.
         */
        public short isNull(){
	    return expr4nullLow(expr,1);
	}
        /** Returns the source string of this expression.
            @return The source <code>String</code>.
         */

        public string source(){

	    // The source text is read into a buffer with a capacity of 512 characters.
	    StringBuilder buff=new StringBuilder(512);
	    expr4sourceW(expr,buff);
	    return buff.ToString();
        }
	/** Returns the buffer pointed to by the result of the expression. 
            @return The buffer pointed to by the result of the expression.
         */
	public string str(){
		// The buffer is sized to len(), and the result is cut to exactly len() characters. For
		// example, a length of 10 gives a 10-character string.
		StringBuilder buff=new StringBuilder(len());
		expr4strW(expr,buff);
		return buff.ToString(0,len());
	}
        /** Returns the type of the expression. Call resulting type of expression.
         * @return The type of expression: one of the constants from E4INFO.
         */
        public char type(){
	    // The native type code comes back as a short and is returned as a char.
	    return (char)expr4typeCB(expr);
	}
        /** Evaluates the given <code>Expr4</code> object as a logical expression.
         * @param expr4 The <code>Expr4</code> object.
         * @return 1 if true, 2 or 0 otherwise.
         */
        public int isTrue(){
	    return expr4true(expr);
	}
    }
}
