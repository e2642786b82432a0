/*
 * Gives the entry assembly and turns a lambda such as () => obj.Name into the member name text.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace DravoDex.Net.System.Reflection
{
    public class ReflectionUtil
    {
        public static Assembly ExeAssemblyGet() => Assembly.GetEntryAssembly();

        public static string PropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null) throw new ArgumentNullException(nameof(propertyExpression));
            MemberExpression member = null;

            // ()=>obj.xxxPropety形式かどうか
            if (propertyExpression.Body is MemberExpression)
            {
                member = (MemberExpression)propertyExpression.Body;

            }// ()=>(int)obj.xxxPropety といった数値計算型かどうか
            else if (propertyExpression.Body is UnaryExpression)
            {
                // Unary式からプロパティ部分を取出し
                UnaryExpression unary = (UnaryExpression)propertyExpression.Body;
                // A UnaryExpression appears when the compiler wraps the member in a conversion,
                // e.g. a value-type property in Expression<Func<object>> becomes
                // Convert(obj.Count); its operand is the member.
                if (unary.Operand is MemberExpression)
                {
                    member = (MemberExpression)unary.Operand;
                }
            }

            // Any other body, such as a method call or a constant, throws; fields pass too, since
            // they are also MemberExpressions.
            if (member == null) throw new NotSupportedException("このメソッドでは ()=>プロパティ 形式のラムダ式以外許可されません");

            // MemberExpressionからプロパティ名取り出し
            return member.Member.Name;
        }
    }
        
}
