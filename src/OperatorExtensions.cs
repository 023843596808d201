/*
 * Gives the Operator enum its arithmetic and text forms: evaluation, inverse, symbols, verbs, and
 * parsing from a symbol. Parse and Representation do not round-trip for multiplication, because
 * Parse takes "*" while Representation prints "x".
 */
using System;
using BRATETEC;

public static class OperatorExtensions {
    /// <summary>
    /// Only addition and multiplication count; Expression relies on this to drop parentheses around
    /// a child that uses the same operator.
    /// </summary>
    public static bool IsCommutative(this Operator op) {
        return op == Operator.Multiplication || op == Operator.Addition;
    }

	/// <summary>
	/// Equation has a symbol but no arithmetic, so Evaluate throws for it.
	/// </summary>
	public static string Representation(this Operator op) {
		switch(op) {
			case Operator.Addition:
				return "+";
			case Operator.Subtraction:
				return "-";
			case Operator.Multiplication:
				return "x";
			case Operator.Division:
				return "/";
            case Operator.Equation:
                return "=";
            default:
                throw new NotImplementedException("Operator ToString method not implemented for " + op);
		}
	}
    
    /// <summary>
    /// Maps each arithmetic operator to its inverse; Equation and any other value come back
    /// unchanged.
    /// </summary>
    public static Operator Opposite(this Operator op) {
        switch(op) {
            case Operator.Addition:
                return Operator.Subtraction;
            case Operator.Subtraction:
                return Operator.Addition;
            case Operator.Multiplication:
                return Operator.Division;
            case Operator.Division:
                return Operator.Multiplication;
            default:
                return op;
        }
    }

    public static string LongString(this Operator op) {
        switch(op) {
            case Operator.Addition:
                return "add";
            case Operator.Subtraction:
                return "subtract";
            case Operator.Multiplication:
                return "multiply";
            case Operator.Division:
                return "divide";
            case Operator.Equation:
                return "equate";
            default:
                throw new NotImplementedException("Operator ToString method not implemented for " + op);
        }
    }

    /// <summary>
    /// Same as Representation, except that multiplication and division use the × and ÷ signs.
    /// </summary>
    public static string FancyRepresentation(this Operator op) {
        switch(op) {
            case Operator.Addition:
                return "+";
            case Operator.Subtraction:
                return "-";
            case Operator.Multiplication:
                return "×";
            case Operator.Division:
                return "÷";
            case Operator.Equation:
                return "=";
            default:
                throw new NotImplementedException("Operator ToString method not implemented for " + op);
        }
    }

    /// <summary>
    /// Accepts only the five single-character symbols. Anything else, including "x", "÷" or null,
    /// throws ArgumentException.
    /// </summary>
    public static Operator Parse(String op) {
        switch(op) {
            case "+":
                return Operator.Addition;
            case "-":
                return Operator.Subtraction;
            case "*":
                return Operator.Multiplication;
            case "/":
                return Operator.Division;
            case "=":
                return Operator.Equation;
            default:
                throw new ArgumentException("Unrecognized operator: " + op);
        }
    }
    
	/// <summary>
	/// Integer arithmetic: division truncates toward zero, so 7 / 2 is 3 and -7 / 2 is -3. A zero
	/// divisor throws DivideByZeroException, and overflow wraps in an unchecked context.
	/// </summary>
	public static int Evaluate(this Operator op, int x, int y) {
		switch(op) {
			case Operator.Addition:
				return x + y;
			case Operator.Subtraction:
				return x - y;
			case Operator.Multiplication:
				return x * y;
			case Operator.Division:
				return x / y;
            default:
                throw new NotImplementedException("Operator Evaluate method not implemented for " + op);
		}
	}

    //only applicable to division
    public static int[] EvaluateWithRemainder(this Operator op, int x, int y) {
        // The remainder takes the sign of the dividend, so 7 and -2 give {-3, 1}. For any operator
        // but division the remainder stays 0.
        int answer = op.Evaluate(x, y);
        int remainder = 0;
        if (op == Operator.Division) {
            remainder = x % y;
        }

        return new int[] { answer, remainder };
    }
}
